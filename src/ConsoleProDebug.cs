/*
 * Sends messages through Debug.Log, each followed by a CPAPI command line naming a filter or
 * watch; Clear does nothing.
 */
using UnityEngine;

public static class ConsoleProDebug
{
	// 发送到此 Filter
	public static void LogToFilter(string inLog, string inFilterName)
	{
		Debug.Log(inLog + "\nCPAPI:{\"cmd\":\"Filter\" \"name\":\"" + inFilterName + "\"}");
	}

	// 设置 Watch
	public static void Watch(string inName, string inValue)
	{
		Debug.Log(inName + " : " + inValue + "\nCPAPI:{\"cmd\":\"Watch\" \"name\":\"" + inName + "\"}");
	}

	// 清空
	public static void Clear()
	{
	}
}
