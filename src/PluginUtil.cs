/*
 * Converts between the '&'-joined text of SDK messages and .NET collections. stringToDictionary
 * extracts code, msg and an optional info from a callback string for PluginMono.UserExternalCall.
 * The other helpers join or split with '&' and do no escaping.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

public class PluginUtil
{
    public PluginUtil()
    {
    }

    public static Dictionary<string, string> stringToDictionary(string message)
    {
        Dictionary<string, string> maps = new Dictionary<string, string>();
        if (message != null)
        {
            if (message.Contains("&info="))
            {
                Regex rx = new Regex("code=(.*)&msg=(.*)&info=(.*)");
                // Regex.Split returns the text before the match, then each captured group, then
                // the text after, so 'code=2&msg=ok' gives '', '2', 'ok', ''. The groups are
                // greedy, so a msg containing '&msg=' or '&info=' shifts the split points. Input
                // the pattern does not match comes back whole at index 0, and reading index 1 then
                // throws IndexOutOfRangeException.
                string[] splitStr = rx.Split(message);
                maps.Add("code", splitStr[1]);
                maps.Add("msg", splitStr[2]);
                maps.Add("info", splitStr[3]);
            }
            else
            {
                Regex rx = new Regex("code=(.*)&msg=(.*)");
                string[] splitStr = rx.Split(message);
                maps.Add("code", splitStr[1]);
                maps.Add("msg", splitStr[2]);
            }
        }
        return maps;
    }

    public static String dictionaryToString(Dictionary<string, string> maps)
    {
        StringBuilder sb = new StringBuilder();
        if (maps != null)
        {
            foreach (KeyValuePair<string, string> kv in maps)
            {
                if (sb.Length == 0)
                {
                    sb.AppendFormat("{0}={1}", kv.Key, kv.Value);
                }
                else
                {
                    sb.AppendFormat("&{0}={1}", kv.Key, kv.Value);
                }
            }
        }
        return sb.ToString();
    }

    public static String ListToString(List<string> list)
    {
        StringBuilder sb = new StringBuilder();
        if (list != null)
        {
            foreach (string value in list)
            {
                // The separator test uses the builder's length, so leading empty strings add
                // nothing: ['', 'a'] gives 'a'.
                if (sb.Length == 0)
                {
                    sb.AppendFormat("{0}", value);
                }
                else
                {
                    sb.AppendFormat("&{0}", value);
                }
            }
        }
        return sb.ToString();
    }

    public static List<string> StringToList(string value)
    {
        var strArr = value.Split('&');
        var list = new List<string>();
        if (strArr != null)
        {
            foreach (string s in strArr)
            {
                list.Add(s);
            }
        }

        return list;
    }
}
