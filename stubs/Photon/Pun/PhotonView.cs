// Stand-in for Photon.Pun.PhotonView (Photon PUN 2 is not available here; offline mode only): the network
// identity of a GameObject. RPC calls, by name, the [PunRPC] methods of the scripts on the view's GameObject for
// the targets that run on this machine; offline no other client exists, so "Others" reach nobody.
using System;
using System.Collections.Generic;
using System.Reflection;
using Photon.Realtime;
using UnityEngine;

namespace Photon.Pun
{
    public class PhotonView : MonoBehaviour
    {
        private static readonly Dictionary<Type, Dictionary<string, List<MethodInfo>>> rpcMethods = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();

        public int ViewID { get; set; }

        /// <summary>
        /// The owning player; null for a view placed in a scene, which the master client controls.
        /// </summary>
        public Player Owner { get; internal set; }

        public object[] InstantiationData { get; internal set; }

        public bool IsMine
        {
            get { return Owner == null ? PhotonNetwork.IsMasterClient : Owner.IsLocal; }
        }

        public void TransferOwnership(Player newOwner)
        {
            Owner = newOwner;
        }

        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            switch (target)
            {
                case RpcTarget.All:
                case RpcTarget.AllBuffered:
                case RpcTarget.AllViaServer:
                    ExecuteRpc(methodName, parameters);
                    break;
                case RpcTarget.MasterClient:
                    if (PhotonNetwork.IsMasterClient)
                    {
                        ExecuteRpc(methodName, parameters);
                    }
                    break;
                default:
                    // Others and OthersBuffered: offline there is nobody else.
                    break;
            }
        }

        public void RPC(string methodName, Player targetPlayer, params object[] parameters)
        {
            if (targetPlayer != null && targetPlayer.IsLocal)
            {
                ExecuteRpc(methodName, parameters);
            }
        }

        /// <summary>
        /// Calls the [PunRPC] method of that name on every script of this GameObject whose parameters take the
        /// arguments (a trailing PhotonMessageInfo parameter is filled in). An exception thrown by one method is
        /// logged and does not stop the others.
        /// </summary>
        private void ExecuteRpc(string methodName, object[] parameters)
        {
            object[] args = parameters ?? new object[0];
            PhotonMessageInfo info = new PhotonMessageInfo(PhotonNetwork.LocalPlayer, this);
            bool found = false;
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                if (script == null)
                {
                    continue;
                }
                List<MethodInfo> methods;
                if (!GetRpcMethods(script.GetType()).TryGetValue(methodName, out methods))
                {
                    continue;
                }
                foreach (MethodInfo method in methods)
                {
                    object[] callArgs = MatchArguments(method.GetParameters(), args, info);
                    if (callArgs == null)
                    {
                        continue;
                    }
                    found = true;
                    try
                    {
                        method.Invoke(script, callArgs);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException ?? e);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                    break;
                }
            }
            if (!found)
            {
                string[] types = new string[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    types[i] = args[i] == null ? "null" : args[i].GetType().Name;
                }
                Debug.LogError("PhotonView " + ViewID + " (" + gameObject.name + "): no [PunRPC] method \"" + methodName + "\" takes (" + string.Join(", ", types) + ").");
            }
        }

        /// <summary>
        /// The [PunRPC] methods of a script class by name, its base classes' included, an overridden method once.
        /// </summary>
        private static Dictionary<string, List<MethodInfo>> GetRpcMethods(Type type)
        {
            Dictionary<string, List<MethodInfo>> byName;
            if (rpcMethods.TryGetValue(type, out byName))
            {
                return byName;
            }
            byName = new Dictionary<string, List<MethodInfo>>();
            HashSet<MethodInfo> seen = new HashSet<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Attribute.IsDefined(method, typeof(PunRPC), true) || !seen.Add(method.GetBaseDefinition()))
                    {
                        continue;
                    }
                    List<MethodInfo> list;
                    if (!byName.TryGetValue(method.Name, out list))
                    {
                        list = new List<MethodInfo>();
                        byName.Add(method.Name, list);
                    }
                    list.Add(method);
                }
            }
            rpcMethods.Add(type, byName);
            return byName;
        }

        /// <summary>
        /// The call's arguments when the method's parameters take them, else null. A caller that hands one
        /// reference-type array (a string[] or int[][]) is taken as the params array itself, so a method with one
        /// parameter of that array type gets the array whole.
        /// </summary>
        private static object[] MatchArguments(ParameterInfo[] ps, object[] args, PhotonMessageInfo info)
        {
            int count = ps.Length;
            bool wantsInfo = count > 0 && ps[count - 1].ParameterType == typeof(PhotonMessageInfo);
            if (wantsInfo)
            {
                count--;
            }
            object[] callArgs = new object[ps.Length];
            if (wantsInfo)
            {
                callArgs[count] = info;
            }
            if (count == args.Length)
            {
                bool all = true;
                for (int i = 0; i < count && all; i++)
                {
                    all = TryConvert(args[i], ps[i].ParameterType, out callArgs[i]);
                }
                if (all)
                {
                    return callArgs;
                }
            }
            if (count == 1 && args.GetType() != typeof(object[]) && ps[0].ParameterType.IsInstanceOfType(args))
            {
                callArgs[0] = args;
                return callArgs;
            }
            return null;
        }

        /// <summary>
        /// Converts an argument as a round trip through the network would: same type, enum and its number, other
        /// number types, or a declared implicit conversion (such as an obscured value to its plain type).
        /// </summary>
        private static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            if (value == null)
            {
                return !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
            }
            Type from = value.GetType();
            if (type.IsAssignableFrom(from))
            {
                return true;
            }
            try
            {
                if (type.IsEnum && (from.IsEnum || from.IsPrimitive))
                {
                    result = Enum.ToObject(type, Convert.ToInt64(value));
                    return true;
                }
                if (type.IsPrimitive && (from.IsEnum || from.IsPrimitive))
                {
                    result = Convert.ChangeType(from.IsEnum ? Convert.ToInt64(value) : value, type);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            MethodInfo implicitOp = FindImplicit(type, from, type) ?? FindImplicit(from, from, type);
            if (implicitOp != null)
            {
                result = implicitOp.Invoke(null, new object[] { value });
                return true;
            }
            return false;
        }

        private static MethodInfo FindImplicit(Type declaring, Type from, Type to)
        {
            foreach (MethodInfo method in declaring.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (method.Name == "op_Implicit" && method.ReturnType == to && method.GetParameters()[0].ParameterType.IsAssignableFrom(from))
                {
                    return method;
                }
            }
            return null;
        }
    }
}
