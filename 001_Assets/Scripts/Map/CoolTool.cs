/*
 * Reads a whole file as UTF-8 text, and writes a whole file with File.WriteAllText's default UTF-8
 * encoding, replacing any existing content.
 */
using System.IO;
using System.Text;

namespace Map
{
    /// <summary>
    /// 地图编辑器的文件读写
    /// </summary>
    public static class CoolTool
    {
        public static string ReadFile(string filePath)
        {
            return File.ReadAllText(filePath, Encoding.UTF8);
        }

        public static void WriteFile(string value, string filePath)
        {
            File.WriteAllText(filePath, value);
        }
    }
}
