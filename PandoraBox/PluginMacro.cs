/*
 * Declares the contract a macro implements and the data handed to it. Execute takes a template and
 * a PluginMacroArgs bag and returns a string. The bag holds counters, key and category values,
 * page lists, a folder, a shared Hashtable context and the MacroType of the block being processed.
 * PageInfo describes one entry in the key or category lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PandoraBox
{
    public interface IPluginMacro{
        string Name { get; }
        ushort Level{ get; }


        string Execute(string template, PluginMacroArgs args);
    }

    public class PluginMacroArgs
    {
        //Common properties
        public int I { get; set; }
        public int N { get; set; }

        //Page-specific properties
        public string Key { get; set; }
        public string Keys { get; set; }
        public string[] KeyParts { get; set; }
        public string Keyurl { get; set; }
        public string ParseKey { get; set; }

        public string Cat { get; set; }
        public string Caturl { get; set; }

        public DateTime PostTime { get; set; }

        public List<PageInfo> AllKeys { get; set; }
        public List<PageInfo> AllCats { get; set; }

        public string Folder { get; set; }

        public Hashtable Context { get; set; }
        public MacroType MacroType { get; set; }

        //for free use
        public object Tag { get; set; }
    }

    public class PageInfo
    {
        public int N { get; set; }
        public int Parent { get; set; }
        public string Name { get; set; }
        public string Href { get; set; }
    }

    public enum MacroType
    {
        /// <summary>
        /// Each member's number is set explicitly, so reordering the members does not change their
        /// values.
        /// </summary>
        MAINBLOCK = 0, CATBLOCK = 1, POSTBLOCK = 2, COMMENTSBLOCK = 3, CATITEMSBLOCK = 4,
        MAINITEMSBLOCK = 5, MAPBLOCK=6, COMMENT=7, CATITEM=8, MAINITEM=9,
        STATIC = 10, KEYCYCLE = 11, KEYCYCLEITEM = 12, STAT = 13
    }
}
