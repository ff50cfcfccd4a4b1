/*
 * Holds parsed skill configuration in one shared instance: trigger lists parsed from skill text,
 * rune skill data built from numeric ids, raw config strings, and a cache of aiming pointers. Init
 * loads the special, passive and weapon configs once, and on every call resets passive data and
 * the pointers. Parse, AddRuneSkillData and AddConfigStr fill the dictionaries, and the Get
 * methods read them back. Parse replaces any existing entry for its id, while AddConfigStr keeps
 * the first string it receives.
 */
using System.Collections.Generic;
namespace SkillTrigger
{
    /// <summary>
    /// 解析技能配置类
    /// </summary>
    public class ParseSkillTxt
    {
        private static ParseSkillTxt _instance;
        public PassiveSkillConfig PassiveSkillConfig = new PassiveSkillConfig();
        public SpecialSkillConfig SpecialSkillConfig = new SpecialSkillConfig();
        public WeaponSkillList WeaponSkill = new WeaponSkillList();
        public Dictionary<string, string> ConfigDic = new Dictionary<string, string>();
        public Dictionary<string, SkillTxt> SkillDic = new Dictionary<string, SkillTxt>();
        public Dictionary<string, RuneSkillData> RuneSkillDic = new Dictionary<string, RuneSkillData>();
        public Dictionary<string, RuneSkillData> SubPassiveDic = new Dictionary<string, RuneSkillData>();
        /// <summary>
        /// Pointers stay cached per skill id until the next Init clears them.
        /// </summary>
        public Dictionary<string, PointerBase> PointerDic = new Dictionary<string, PointerBase>();

        /// <summary>
        /// Set after the first Init so the three configs are not loaded again.
        /// </summary>
        private bool _isInit = false;

        public static ParseSkillTxt Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ParseSkillTxt();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Special, passive and weapon configs load only on the first call. Passive data and the pointer
        /// cache are cleared on every call.
        /// </summary>
        public void Init()
        {
            if (!_isInit)
            {
                SpecialSkillConfig.Init();
                PassiveSkillConfig.Init();
                WeaponSkill.Init();
                _isInit = true;
            }
            BaseRefDataSingleton<RefPassiveDataList>.Instance.Clear();
            PointerDic.Clear();
        }

        public void Parse(string skillId, string str)
        {
            string strs = str;
            // Only segments before the last ';' are read, so every trigger must end with ';'. For
            // example, "A(1,2);B(3);" splits into three parts and yields two triggers, while text
            // with no ';' yields none.
            string[] tSplit = strs.Split(';');
            int len = tSplit.Length > 1 ? tSplit.Length - 1 : 0;
            SkillTxt skillTxt = new SkillTxt();
            skillTxt.SkillId = skillId;//技能Id
            skillTxt.TriggerName = new string[len];
            skillTxt.TriggerParam = new string[len];
            for (int a = 0; a < len; a++)
            {
                // Empty segments, such as those from ";;", leave null name and parameter entries
                // at that position.
                if (tSplit[a].Length > 0)
                {
                    // The parameter is everything between the first '(' and the last ')', so
                    // nested parentheses stay inside it: "A(1,(2))" gives the name "A" and the
                    // parameter "1,(2)".
                    int startIndex = tSplit[a].IndexOf('(');
                    int endIndex = tSplit[a].LastIndexOf(')');
                    skillTxt.TriggerName[a] = tSplit[a].Substring(0, startIndex).Trim();
                    skillTxt.TriggerParam[a] = tSplit[a].Substring(startIndex + 1, endIndex - startIndex - 1).Trim();
                }
            }
            if (!SkillDic.ContainsKey(skillId))
            {
                SkillDic.Add(skillId, skillTxt);
            }
            else
            {
                SkillDic[skillId] = skillTxt;
            }
        }

        /// <summary>
        /// 添加RuneSkillData
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public RuneSkillData AddRuneSkillData(string skillId)
        {
            // An empty id returns null without reaching the parsing below.
            if (skillId.Length <= 0)
            {
                return null;
            }
            RuneSkillData dt = null;
            if (!RuneSkillDic.ContainsKey(skillId))
            {
                // The id is read as four fixed 4-character numbers, so it needs at least 16
                // characters: "1001200230034004" gives 1001, 2002, 3003 and 4004.
                int curSub = 0;
                int[] splitSkill = new int[4];
                for (int i = 0; i < 4; i++)
                {
                    splitSkill[i] = int.Parse(skillId.Substring(curSub, 4));
                    curSub += 4;
                }
                dt = new RuneSkillData(skillId, splitSkill[0], splitSkill[1], splitSkill[2], splitSkill[3]);
                RuneSkillDic.Add(skillId, dt);
            }
            else
            {
                // An id seen before returns the stored object, so all callers share one
                // RuneSkillData per id.
                dt = RuneSkillDic[skillId];
            }
            return dt;
        }

        public RuneSkillData GetRuneSkillData(string skillId)
        {
            if (RuneSkillDic.ContainsKey(skillId))
            {
                return RuneSkillDic[skillId];
            }
            return null;
        }

        /// <summary>
        /// 添加技能配置
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="configStr"></param>
        public void AddConfigStr(string skillId, string configStr)
        {
            // An id that is already present keeps its first string, and later calls for it are
            // ignored.
            if (!ConfigDic.ContainsKey(skillId))
            {
                ConfigDic.Add(skillId, configStr);
            }
        }

        public string GetConfigStr(string skillId)
        {
            if (ParseSkillTxt.Instance.ConfigDic.ContainsKey(skillId))
            {
                return ParseSkillTxt.Instance.ConfigDic[skillId];
            }
            // A missing id gives an empty string rather than null.
            return string.Empty;
        }

        /// <summary>
        /// 获取指示器
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public PointerBase GetPointer(RuneSkillData dt)
        {
            // A cached pointer is returned as is, so CreatePointer runs only once per id between
            // Init calls.
            if (PointerDic.ContainsKey(dt.SkillId))
            {
                return PointerDic[dt.SkillId];
            }

            PointerBase ptr = null;
            if (dt.SkillType == RuneSkillType.Area)
            {
                ptr = new Pointer_Area();
            }
            else if (dt.SkillType == RuneSkillType.Appoint)
            {
                ptr = new Pointer_Appoint();
            }
            else if (dt.SkillType == RuneSkillType.Special)
            {
                ptr = new Pointer_Special();
            }
            else
            {
                // Ball skills, and any type not listed above, get the fly pointer.
                ptr = new Pointer_Fly();
            }

            // Setup runs before caching, so every pointer in the dictionary has already been
            // created for the local player.
            ptr.CreatePointer(PlayerCtrl.LocalPlayerInstance, dt);
            PointerDic.Add(dt.SkillId, ptr);
            return ptr;
        }
    }
}
