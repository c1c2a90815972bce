/*
 * Returns texts and option values read from the system connection. Message loads every code of one
 * system into a dictionary once and answers from it; SysMessage and Options query on every call,
 * binding the code or name as @p0. The language column is text2 for "E", text otherwise, so M_LAN
 * must be settled before the first load.
 */
using System.Collections.Generic;
using System.Data;

namespace FA.Global
{
    /// <summary>Texts of the program's system (table message), in the language of Public.M_LAN.</summary>
    public static class Message
    {
        private static Dictionary<string, string> texts;

        public static void InitMessage(string sysId)
        {
            // A new dictionary replaces the old one, so a second call reloads; for a duplicate
            // code the later row wins.
            texts = new Dictionary<string, string>();
            foreach (DataRow r in Sql.GetTable(Public.syscn, "SELECT code, text, text2 FROM message WHERE sysid = @p0", sysId).Rows)
                texts[Public.Get_String(r["code"])] = Public.Get_String(r[Public.M_LAN == "E" ? "text2" : "text"]);
        }

        public static string Str(string code)
        {
            // Loads lazily for Public.SysID on first use; an unknown code yields "" rather than
            // throwing.
            if (texts == null) InitMessage(Public.SysID);
            return texts.TryGetValue(code, out string text) ? text : "";
        }
    }

    /// <summary>Texts shared by every system (table sysmessage).</summary>
    public static class SysMessage
    {
        public static string Str(string code)
        {
            // The column name is spliced in, but it is only ever text or text2; no matching row
            // gives a null scalar, which becomes "".
            return Public.Get_String(Sql.SQLExecuteScalarWith(Public.syscn, "SELECT " + (Public.M_LAN == "E" ? "text2" : "text") + " FROM sysmessage WHERE code = @p0", code));
        }
    }

    /// <summary>Option values (table options).</summary>
    public static class Options
    {
        public static string Str(string name)
        {
            return Public.Get_String(Sql.SQLExecuteScalarWith(Public.syscn, "SELECT val FROM options WHERE name = @p0", name));
        }
    }
}
