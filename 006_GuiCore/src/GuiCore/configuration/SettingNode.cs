using System;
using System.Collections.Generic;
using System.Xml;
using utils.settings;
namespace Configuration
{
    [ClassConverter("ws", typeof(SettingNode))]
    internal class SettingNode : ICloneable
    {
        private string name;
        private ICloneable value;
        private ICloneable[] children;
        private XmlNode node;
        private int index;
        private bool enabled;
        private ICloneable defaultValue;

        public object Clone()
        {
            SettingNode clone = new SettingNode();
            clone.name = name;
            clone.index = index;
            clone.enabled = enabled;
            if (children != null)
            {
                List<ICloneable> list = new List<ICloneable>();
                for (int i = 0; i < children.Length; i++)
                {
                    list.Add((ICloneable)children[i].Clone());
                }
                clone.children = list.ToArray();
            }
            else
            {
                clone.children = null;
            }
            clone.node = node;
            clone.defaultValue = defaultValue != null ? (ICloneable)defaultValue.Clone() : null;
            return clone;
        }
    }
}
