/*
 * Wraps one XmlNode as a settings entry whose text lives in a "value" attribute. The string
 * indexer walks a slash path and creates missing elements along the way. It returns null only for
 * a non-alphanumeric name or an index below 1. Typed getters and the Get...Or helpers parse the
 * value attribute with fallbacks. XmlConfig calls IsValid and CleanupEmpty, which recurse over
 * child nodes, before saving. Name checks use char.IsLetterOrDigit, so non-ASCII letters pass.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Net.Raldevan.ApkIDE
{
    public class XmlConfigNode
    {
        private XmlNode node;

        public string Name
        {
            get
            {
                return this.node.Name;
            }
        }

        private XmlConfigNode()
        {
            throw new Exception("Cannot be created directly. Needs a node parameter");
        }

        public XmlConfigNode(XmlNode node)
        {
            if (node == null)
                throw new Exception("Node parameter can NOT be null!");
            this.node = node;
        }

        /// <summary>
        /// Counts every child node, text and comments included; with unique, each name counts once.
        /// </summary>
        public int CountChildNames(bool unique)
        {
            IList<string> names = this.ChildNames(unique);
            if (names != null)
                return names.Count;
            return 0;
        }

        /// <summary>
        /// Returns null rather than an empty list when there are no child nodes. The result is
        /// sorted, not in document order, e.g. children b, a, b give a, b, b, or a, b with unique.
        /// </summary>
        public IList<string> ChildNames(bool unique)
        {
            if (this.node.ChildNodes.Count == 0)
                return null;
            List<string> list = new List<string>();
            foreach (XmlNode childNode in this.node.ChildNodes)
            {
                string name = childNode.Name;
                if (!unique || !list.Contains(name))
                    list.Add(name);
            }
            list.Sort();
            return list;
        }

        /// <summary>
        /// Returns null when there are no child nodes; otherwise one wrapper per child in document
        /// order.
        /// </summary>
        public IList<XmlConfigNode> GetChildren()
        {
            if (this.CountChildNames(false) == 0)
                return null;
            List<XmlConfigNode> list = new List<XmlConfigNode>();
            foreach (XmlNode childNode in this.node.ChildNodes)
            {
                list.Add(new XmlConfigNode(childNode));
            }
            return list;
        }

        /// <summary>
        /// The name is used as an XPath relative to this node and selects direct children of that
        /// name. The character check keeps any other XPath syntax out.
        /// </summary>
        public IList<XmlConfigNode> SelectChildren(string name)
        {
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c))
                    throw new Exception("Name MUST be alphanumerical!");
            }
            XmlNodeList selected = this.node.SelectNodes(name);
            List<XmlConfigNode> list = new List<XmlConfigNode>();
            foreach (XmlNode selectedNode in selected)
            {
                list.Add(new XmlConfigNode(selectedNode));
            }
            return list;
        }

        public int CountMatching(string name)
        {
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c))
                    throw new Exception("Name MUST be alphanumerical!");
            }
            return this.node.SelectNodes(name).Count;
        }

        /// <summary>
        /// A missing attribute reads as "", so absent and empty values cannot be told apart.
        /// </summary>
        public string Value
        {
            get
            {
                XmlNode namedItem = this.node.Attributes.GetNamedItem("value");
                if (namedItem != null)
                    return namedItem.Value;
                return "";
            }
            set
            {
                XmlNode namedItem = this.node.Attributes.GetNamedItem("value");
                // Assigning "" removes the attribute instead of storing an empty one, which lets
                // CleanupEmpty drop the node later.
                if (value != "")
                {
                    if (namedItem == null)
                        namedItem = this.node.Attributes.Append(this.node.OwnerDocument.CreateAttribute("value"));
                    namedItem.Value = value;
                }
                else
                {
                    if (namedItem == null)
                        return;
                    this.node.Attributes.RemoveNamedItem("value");
                }
            }
        }

        /// <summary>
        /// Missing or unparsable text yields 0, since TryParse sets the result to 0 when it fails.
        /// </summary>
        public int IntValue
        {
            get
            {
                int result;
                int.TryParse(this.Value, out result);
                return result;
            }
            set
            {
                this.Value = value.ToString();
            }
        }

        public bool BoolValue
        {
            get
            {
                bool result;
                bool.TryParse(this.Value, out result);
                return result;
            }
            set
            {
                this.Value = value.ToString();
            }
        }

        /// <summary>
        /// Both directions use the current culture, so under a comma-decimal culture 1.5 is written
        /// as 1,5 and read back the same way.
        /// </summary>
        public float FloatValue
        {
            get
            {
                float result;
                float.TryParse(this.Value, out result);
                return result;
            }
            set
            {
                this.Value = value.ToString();
            }
        }

        /// <summary>
        /// Segments are split on / or \, after trimming those characters from both ends. "Name#n"
        /// picks the n-th child (1-based) with that name, and a plain "Name" means Name#1. For
        /// example, with two Item children this["Item##"] asks for Item[3], which is then created.
        /// </summary>
        public XmlConfigNode this[string path]
        {
            get
            {
                char[] separators = new char[2]
                {
          '/',
          '\\'
                };
                path = path.Trim(separators);
                string[] segments = path.Split(separators);
                XmlNode current = this.node;
                foreach (string segment in segments)
                {
                    int hashIndex = segment.IndexOf('#');
                    string name;
                    int index;
                    if (hashIndex != -1)
                    {
                        name = segment.Substring(0, hashIndex);
                        string indexText = segment.Substring(hashIndex + 1);
                        // Index text that is neither "#" nor an integer makes int.Parse throw a
                        // FormatException.
                        index = indexText == "#" ? this.CountMatching(name) + 1 : int.Parse(indexText);
                    }
                    else
                    {
                        name = segment;
                        index = 1;
                    }
                    foreach (char c in name)
                    {
                        if (!char.IsLetterOrDigit(c))
                            return null;
                    }
                    if (index < 1)
                        return null;
                    string xpath = string.Format("{0}[{1}]", name, index);
                    XmlNode found = current.SelectSingleNode(xpath);
                    // Appends elements until the requested one exists, e.g. asking for Item#3 with
                    // one Item child appends two new Item elements.
                    while (found == null)
                    {
                        XmlElement element = current.OwnerDocument.CreateElement(name);
                        current.AppendChild(element);
                        found = current.SelectSingleNode(xpath);
                    }
                    current = found;
                }
                return new XmlConfigNode(current);
            }
        }

        /// <summary>
        /// Child text and comment nodes are named #text and #comment, so any of them makes the tree
        /// invalid.
        /// </summary>
        public bool IsValid()
        {
            foreach (char c in this.Name)
            {
                if (!char.IsLetterOrDigit(c))
                    return false;
            }
            if (this.CountChildNames(false) != 0)
            {
                foreach (XmlConfigNode child in this.GetChildren())
                {
                    if (!child.IsValid())
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Works bottom-up: children are cleaned first, so a parent left with no children and no
        /// value is removed as well. Non-element nodes are skipped.
        /// </summary>
        public void CleanupEmpty()
        {
            if (this.node.NodeType != XmlNodeType.Element)
                return;
            if (this.CountChildNames(false) != 0)
            {
                foreach (XmlConfigNode child in this.GetChildren())
                    child.CleanupEmpty();
            }
            if (this.CountChildNames(false) != 0 || this.Value != "")
                return;
            this.RemoveFromParent();
        }

        public void RemoveFromParent()
        {
            if (this.node.ParentNode == null)
                return;
            this.node.ParentNode.RemoveChild(this.node);
        }

        /// <summary>
        /// RemoveAll clears this node's attributes too, including its own value.
        /// </summary>
        public void ClearChildren()
        {
            this.node.RemoveAll();
        }

        public string GetStringOr(string defaultValue)
        {
            string s = this.Value;
            if (!string.IsNullOrEmpty(s))
                return s;
            return defaultValue;
        }

        /// <summary>
        /// bool.Parse throws on "" or other text, and the catch keeps the default. Unlike
        /// BoolValue, the result is not forced to false.
        /// </summary>
        public bool GetBoolOr(bool defaultValue = false)
        {
            bool result = defaultValue;
            try
            {
                result = bool.Parse(this.Value);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Parses with the current culture, matching FloatValue; anything unparsable keeps the
        /// default.
        /// </summary>
        public float GetFloatOr(float defaultValue = 0.0f)
        {
            float result = defaultValue;
            try
            {
                result = float.Parse(this.Value);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// For example, "2" gives 2, while "" or "x" give defaultValue.
        /// </summary>
        public int GetIntOr(int defaultValue = 0)
        {
            int result = defaultValue;
            try
            {
                result = int.Parse(this.Value);
            }
            catch
            {
            }
            return result;
        }
    }
}
