/*
 * Hot keys form a tree in which each node holds child hot keys in Items, a current and a default
 * Shortcut, and display text and a description. FindShortcut walks the tree depth-first, checking
 * children before the node itself. Localize refreshes text and description from resources by each
 * node's name and recurses into every child.
 */
using System;
using System.Collections.Generic;
using System.Text;
using utils.resources;
using interfaces;
using System.Windows.Forms;

namespace guicore.hotkeys
{
  public class HotKey: ILocalizable
  {
    List<HotKey> items = new List<HotKey>(10);
    
    public List<HotKey> Items
    {
      get
      {
        return items;
      }
    }
    
    /// <summary>
    /// Children and their descendants are checked before this node, so a child bound to the same
    /// shortcut wins over its parent; returns null if nothing in the subtree matches.
    /// </summary>
    public HotKey FindShortcut (Shortcut shortcut)
    {
      foreach (HotKey hk in items)
      {
        HotKey thk = hk.FindShortcut (shortcut);
        if (thk != null) return thk;
      }
      if (Shortcut == shortcut) return this;
      return null;
    }

    string name;
    string text = string.Empty;
    Shortcut shortcut;
    Shortcut defaultShortcut;
    string description;
    string action;

    /// <summary>
    /// Group-style node: no shortcut or action is set, so both shortcuts keep the enum's default
    /// value and action stays null.
    /// </summary>
    public HotKey (string name)
    {
      this.name = name;
      text = name;
    }
    
    /// <summary>
    /// Name, text and action all take the action string; the default shortcut is stored separately
    /// so Shortcut can be reassigned while ShortcutDefault keeps the original.
    /// </summary>
    public HotKey (Shortcut shortcut, string action)
    {
      defaultShortcut = shortcut;
      this.shortcut = shortcut;
      this.name = action;
      text = action;
      this.action = action;
    }
    
    public string Name {get {return name;}}
    
    public Shortcut Shortcut {get {return shortcut;} set{shortcut = value;}}
    
    public int IntShortcut  {get {return (int) shortcut;}}
    
    public Shortcut ShortcutDefault {get {return defaultShortcut;}}
    
    public int IntShortcutDefault  {get {return (int) defaultShortcut;}}

    public string Text {get {return text;}}
    
    public string Description {get {return description;}}
    
    public string Action {get{return action;}}

    public event EventHandler Event;
    
    public override string ToString()
    {
      return text;
    }
    
    /// <summary>
    /// Text and description are looked up by the name key, replacing the constructor's text; the
    /// locale argument is only passed down to the children.
    /// </summary>
    public void Localize(string locale)
    {
      text = ResourceConverter.GetString (name);
      description = ResourceConverter.GetHintString (name);
      foreach (HotKey hk in items)
      {
        hk.Localize (locale);
      }
    }
  }
}
