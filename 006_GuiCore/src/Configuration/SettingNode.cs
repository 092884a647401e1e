/*
 * Holds one named setting with its value, default value, child settings, index and enabled flag,
 * and makes deep copies of it. Each of the six public properties carries a converter attribute on
 * both accessors under the same short key, with 1 on the getter and 2 on the setter. The Node
 * property has no such attribute. Clone copies the plain fields, calls Clone on the value, the
 * default value and every child, and keeps the same XmlNode reference.
 */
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
        /// <summary>
        /// Is false after the parameterless constructor; only the named constructor sets it to
        /// true.
        /// </summary>
        private bool enabled;
        private ICloneable defaultValue;

        /// <summary>
        /// Leaves every field at its default, so Name, Value and Children are null and Enabled is
        /// false until assigned.
        /// </summary>
        public SettingNode()
        {
        }

        /// <summary>
        /// A named node with a value and child nodes
        /// </summary>
        public SettingNode(string name, ICloneable value, ICloneable[] children)
        {
            this.name = name;
            this.value = value;
            this.children = children;
            this.enabled = true;
        }

        public string Name
        {
            [XmlValueCoverter("sn1", typeof(string), 1)]
            get { return name; }
            [XmlValueCoverter("sn1", typeof(string), 2)]
            set { name = value; }
        }

        public ICloneable Value
        {
            [ObjectConverter("sn2", 1)]
            get { return value; }
            [ObjectConverter("sn2", 2)]
            set { this.value = value; }
        }

        public ICloneable[] Children
        {
            [ObjectArrayConverter("sn3", typeof(ICloneable), 1)]
            get { return children; }
            [ObjectArrayConverter("sn3", typeof(ICloneable), 2)]
            set { children = value; }
        }

        public int Index
        {
            [XmlValueCoverter("sn4", typeof(int), 1)]
            get { return index; }
            [XmlValueCoverter("sn4", typeof(int), 2)]
            set { index = value; }
        }

        public bool Enabled
        {
            [XmlValueCoverter("sn5", typeof(bool), 1)]
            get { return enabled; }
            [XmlValueCoverter("sn5", typeof(bool), 2)]
            set { enabled = value; }
        }

        public ICloneable DefaultValue
        {
            [ObjectConverter("sn6", 1)]
            get { return defaultValue; }
            [ObjectConverter("sn6", 2)]
            set { defaultValue = value; }
        }

        /// <summary>
        /// The xml node the setting was read from
        /// </summary>
        internal XmlNode Node
        {
            get { return node; }
            set { node = value; }
        }

        public object Clone()
        {
            SettingNode clone = new SettingNode();
            clone.name = name;
            clone.index = index;
            clone.enabled = enabled;
            // A null child array stays null in the copy rather than becoming an empty array.
            if (children != null)
            {
                List<ICloneable> list = new List<ICloneable>();
                for (int i = 0; i < children.Length; i++)
                {
                    // Each child copies itself through its own Clone, so nested SettingNode
                    // children are copied recursively down the tree.
                    list.Add((ICloneable)children[i].Clone());
                }
                clone.children = list.ToArray();
            }
            else
            {
                clone.children = null;
            }
            // The XmlNode is shared, not copied, so the original and the clone refer to the same
            // node.
            clone.node = node;
            clone.value = value != null ? (ICloneable)value.Clone() : null;
            clone.defaultValue = defaultValue != null ? (ICloneable)defaultValue.Clone() : null;
            return clone;
        }
    }
}
