/*
 * Keeps a command's name, shortcut, enabled and visible state and its click action, and shares
 * them with every ToolStripItem bound to it. BindItem copies the current state onto an item, hooks
 * the item's Click to the callback and keeps the item. ApplyStateToItems later pushes Enabled and
 * Visible to all kept items. Setting a property does not touch items that are already bound, so
 * set the state before binding or call ApplyStateToItems afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// 菜单管理
    /// </summary>
    public class MenuCommand
    {
        /// <summary>
        /// Items bound through BindItem. Binding the same item twice adds it twice and attaches a
        /// second Click handler, so the callback then runs twice per click.
        /// </summary>
        private List<ToolStripItem> items = new List<ToolStripItem>();
        /// <summary>
        /// With this constructor, Enabled and Visible start false, so an item bound before they are
        /// set comes out disabled and hidden.
        /// </summary>
        public MenuCommand()
        {
        }
        public MenuCommand(string name, Action<Object> action)
            : this()
        {
            this.Name = name;
            this.Callback = action;
        }
        /// <summary>
        /// Name and ShortcutKeys are copied only here, and only a ToolStripMenuItem gets the
        /// shortcut; other ToolStripItem kinds get only text and state.
        /// </summary>
        public void BindItem(ToolStripItem item)
        {
            item.Click += new EventHandler(OnItemClick);
            if (item is ToolStripMenuItem)
            {
                (item as ToolStripMenuItem).ShortcutKeys = this.ShortcutKeys;
            }
            item.Text = this.Name;
            item.Enabled = this.Enabled;
            item.Visible = this.Visible;
            this.items.Add(item);
        }
        private string name;
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        private Keys shortcutKeys;
        /// <summary>
        /// 快捷键
        /// </summary>
        public Keys ShortcutKeys
        {
            get
            {
                return this.shortcutKeys;
            }
            set
            {
                this.shortcutKeys = value;
            }
        }
        private bool enabled;
        /// <summary>
        /// 菜单是否可用
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
        private bool visible;
        /// <summary>
        /// 菜单是否可见
        /// </summary>
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
            }
        }
        private Action<Object> callback;
        /// <summary>
        /// 执行事件
        /// </summary>
        public Action<Object> Callback
        {
            get
            {
                return this.callback;
            }
            set
            {
                this.callback = value;
            }
        }
        /// <summary>
        /// Runs the same action as a click, but with a caller-chosen argument instead of the
        /// clicked item.
        /// </summary>
        public void InvokeCallback(Object arg)
        {
            Callback.Invoke(arg);
        }

        /// <summary>
        /// 状态刷新
        /// </summary>
        public void ApplyStateToItems()
        {
            // Only Enabled and Visible are refreshed; a later Name or ShortcutKeys change never
            // reaches items that are already bound.
            foreach (ToolStripItem toolStripItem in this.items)
            {
                toolStripItem.Enabled = this.Enabled;
                toolStripItem.Visible = this.Visible;
            }
        }
        private void OnItemClick(object sender, EventArgs e)
        {
            // The clicked item is passed as the argument, so one callback shared by several items
            // can tell which one fired.
            this.Callback(sender);
        }
    }
}
