using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// 设置文件（程序目录下的 config.ini），AutoUpdate 与主程序共用
/// </summary>
public class INIFile
{
    private const string FileName = "config.ini";

    private readonly string _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);

    /// <summary>
    /// 读取值，节或键不存在时为空字符串
    /// </summary>
    public string IniReadValue(string section, string key)
    {
        List<string> lines = ReadLines();
        int end;
        int index = FindKey(lines, section, key, out end);
        if (index < 0)
            return "";
        string line = lines[index];
        return line.Substring(line.IndexOf('=') + 1).Trim();
    }

    /// <summary>
    /// 写入值，节或键不存在时添加
    /// </summary>
    public void IniWriteValue(string section, string key, string value)
    {
        List<string> lines = ReadLines();
        int end;
        int index = FindKey(lines, section, key, out end);
        string line = key + "=" + value;
        if (index >= 0)
            lines[index] = line;
        else if (end >= 0)
            lines.Insert(end, line);
        else
        {
            lines.Add("[" + section + "]");
            lines.Add(line);
        }
        File.WriteAllLines(_path, lines.ToArray(), Encoding.UTF8);
    }

    /// <summary>
    /// 读取数值，不存在或不是数字时为 0
    /// </summary>
    public int GetSettingsNumberValue(string section, string key)
    {
        int value;
        return int.TryParse(IniReadValue(section, key), out value) ? value : 0;
    }

    private List<string> ReadLines()
    {
        return File.Exists(_path) ? new List<string>(File.ReadAllLines(_path, Encoding.UTF8)) : new List<string>();
    }

    /// <summary>
    /// 返回键所在行；sectionEnd 为该节之后可插入新键的位置，节不存在时为 -1
    /// </summary>
    private static int FindKey(List<string> lines, string section, string key, out int sectionEnd)
    {
        sectionEnd = -1;
        bool inSection = false;
        for (int i = 0; i < lines.Count; i++)
        {
            string line = lines[i].Trim();
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                if (inSection)
                    return -1;
                inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                if (inSection)
                    sectionEnd = i + 1;
                continue;
            }
            if (!inSection || line == "")
                continue;
            sectionEnd = i + 1;
            int eq = line.IndexOf('=');
            if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                return i;
        }
        return -1;
    }
}
