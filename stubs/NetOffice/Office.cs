// STAND-IN, not the real thing: a small in-memory replacement for Office's shared object model
// (command bars and their controls, the ribbon interfaces, document properties) under the names
// the add-in uses. Written for this project's host example and tests; only what they need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NetOffice.OfficeApi.Enums;

namespace NetOffice.OfficeApi.Enums
{
    public enum MsoBarPosition
    {
        msoBarLeft = 0,
        msoBarTop = 1,
        msoBarRight = 2,
        msoBarBottom = 3,
        msoBarFloating = 4,
        msoBarPopup = 5,
        msoBarMenuBar = 6
    }

    public enum MsoBarType
    {
        msoBarTypeNormal = 0,
        msoBarTypeMenuBar = 1,
        msoBarTypePopup = 2
    }

    public enum MsoControlType
    {
        msoControlCustom = 0,
        msoControlButton = 1,
        msoControlEdit = 2,
        msoControlDropdown = 3,
        msoControlComboBox = 4,
        msoControlPopup = 10
    }

    public enum MsoButtonStyle
    {
        msoButtonAutomatic = 0,
        msoButtonIcon = 1,
        msoButtonCaption = 2,
        msoButtonIconAndCaption = 3
    }
}

namespace NetOffice.OfficeApi
{
    internal static class OfficeErrors
    {
        internal const int InvalidArgument = unchecked((int)0x80070057);

        internal static bool IsMissing(object value)
        {
            return value == null || value == Type.Missing || value is System.Reflection.Missing;
        }

        internal static COMException NotFound(string what, object key)
        {
            return new COMException(string.Format("{0} '{1}' not found.", what, key), InvalidArgument);
        }

        internal static string StripAccelerator(string caption)
        {
            return (caption ?? string.Empty).Replace("&", string.Empty);
        }
    }

    #region Command bars

    public delegate void CommandBarButton_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    /// <summary>The command bars of a window (an explorer or an inspector).</summary>
    public class CommandBars : COMObject, IEnumerable<CommandBar>
    {
        private readonly List<CommandBar> bars = new List<CommandBar>();

        public int Count
        {
            get { return bars.Count; }
        }

        /// <summary>By name (e.g. "Menu Bar") or 1-based index; throws when absent.</summary>
        public CommandBar this[object Index]
        {
            get
            {
                var name = Index as string;
                if (name != null)
                {
                    foreach (var bar in bars)
                    {
                        if (string.Equals(bar.Name, name, StringComparison.OrdinalIgnoreCase))
                        {
                            return bar;
                        }
                    }
                    throw OfficeErrors.NotFound("Command bar", name);
                }
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > bars.Count)
                {
                    throw OfficeErrors.NotFound("Command bar", Index);
                }
                return bars[i - 1];
            }
        }

        /// <summary>Adds a new (hidden) command bar.</summary>
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            string name = OfficeErrors.IsMissing(Name) ? "Custom " + (bars.Count + 1) : Convert.ToString(Name);
            var position = OfficeErrors.IsMissing(Position) ? MsoBarPosition.msoBarFloating : (MsoBarPosition)Convert.ToInt32(Position);
            bool menuBar = !OfficeErrors.IsMissing(MenuBar) && Convert.ToBoolean(MenuBar);
            var bar = new CommandBar(name, menuBar ? MsoBarType.msoBarTypeMenuBar : MsoBarType.msoBarTypeNormal, position)
            {
                Temporary = !OfficeErrors.IsMissing(Temporary) && Convert.ToBoolean(Temporary),
                Visible = false,
                Parent = this
            };
            bars.Add(bar);
            return bar;
        }

        /// <summary>Host side: a built-in, visible bar such as "Menu Bar".</summary>
        public CommandBar AddBuiltIn(string name, MsoBarType type, MsoBarPosition position)
        {
            var bar = new CommandBar(name, type, position) { BuiltIn = true, Visible = true, Parent = this };
            bars.Add(bar);
            return bar;
        }

        internal void Remove(CommandBar bar)
        {
            bars.Remove(bar);
        }

        public IEnumerator<CommandBar> GetEnumerator()
        {
            return new List<CommandBar>(bars).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A tool bar, menu bar, popup menu or context menu with its controls.</summary>
    public class CommandBar : COMObject
    {
        /// <summary>Host side: a stand-alone bar (a context menu, for instance).</summary>
        public CommandBar(string name)
            : this(name, MsoBarType.msoBarTypePopup, MsoBarPosition.msoBarPopup)
        {
        }

        public CommandBar(string name, MsoBarType type, MsoBarPosition position)
        {
            Name = name;
            Type = type;
            Position = position;
            Enabled = true;
            Controls = new CommandBarControls(this);
        }

        public string Name { get; set; }

        public MsoBarType Type { get; private set; }

        public MsoBarPosition Position { get; set; }

        public bool Visible { get; set; }

        public bool Enabled { get; set; }

        public bool BuiltIn { get; internal set; }

        public bool Temporary { get; internal set; }

        public CommandBarControls Controls { get; private set; }

        /// <summary>The collection holding the bar (null for context menus and popups).</summary>
        public CommandBars Parent { get; internal set; }

        /// <summary>The popup control whose menu this bar is (null otherwise).</summary>
        public CommandBarPopup PopupControl { get; internal set; }

        /// <summary>Host side: true once Delete() was called.</summary>
        public bool IsDeleted { get; private set; }

        public void Delete()
        {
            if (Parent != null)
            {
                Parent.Remove(this);
            }
            IsDeleted = true;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The controls of a command bar (or of a popup's menu).</summary>
    public class CommandBarControls : COMObject, IEnumerable<CommandBarControl>
    {
        private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

        internal CommandBarControls(CommandBar owner)
        {
            Parent = owner;
        }

        public CommandBar Parent { get; private set; }

        public int Count
        {
            get { return controls.Count; }
        }

        /// <summary>By caption (accelerator '&amp;' ignored, case-insensitive) or 1-based index; throws when absent.</summary>
        public CommandBarControl this[object Index]
        {
            get
            {
                var caption = Index as string;
                if (caption != null)
                {
                    string wanted = OfficeErrors.StripAccelerator(caption);
                    foreach (var control in controls)
                    {
                        if (string.Equals(OfficeErrors.StripAccelerator(control.Caption), wanted, StringComparison.OrdinalIgnoreCase))
                        {
                            return control;
                        }
                    }
                    throw OfficeErrors.NotFound("Control", caption);
                }
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > controls.Count)
                {
                    throw OfficeErrors.NotFound("Control", Index);
                }
                return controls[i - 1];
            }
        }

        /// <summary>
        /// Adds a control: a CommandBarButton (Type missing or msoControlButton), a CommandBarPopup
        /// (msoControlPopup) or a plain CommandBarControl. Before is a 1-based position.
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            var type = OfficeErrors.IsMissing(Type) ? MsoControlType.msoControlButton : (MsoControlType)Convert.ToInt32(Type);
            CommandBarControl control;
            switch (type)
            {
                case MsoControlType.msoControlButton:
                    control = new CommandBarButton();
                    break;
                case MsoControlType.msoControlPopup:
                    control = new CommandBarPopup();
                    break;
                default:
                    control = new CommandBarControl(type);
                    break;
            }
            control.Id = OfficeErrors.IsMissing(Id) ? 1 : Convert.ToInt32(Id);
            control.Parameter = OfficeErrors.IsMissing(Parameter) ? string.Empty : Convert.ToString(Parameter);
            control.Temporary = !OfficeErrors.IsMissing(Temporary) && Convert.ToBoolean(Temporary);
            control.Parent = Parent;

            int position = controls.Count;
            if (!OfficeErrors.IsMissing(Before))
            {
                position = Math.Max(0, Math.Min(controls.Count, Convert.ToInt32(Before) - 1));
            }
            controls.Insert(position, control);
            return control;
        }

        internal void Remove(CommandBarControl control)
        {
            controls.Remove(control);
        }

        internal int IndexOf(CommandBarControl control)
        {
            return controls.IndexOf(control) + 1;
        }

        public IEnumerator<CommandBarControl> GetEnumerator()
        {
            return new List<CommandBarControl>(controls).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A control on a command bar.</summary>
    public class CommandBarControl : COMObject
    {
        internal CommandBarControl(MsoControlType type)
        {
            Type = type;
            Caption = string.Empty;
            Tag = string.Empty;
            TooltipText = string.Empty;
            Parameter = string.Empty;
            Visible = true;
            Enabled = true;
        }

        public MsoControlType Type { get; private set; }

        public int Id { get; internal set; }

        public string Caption { get; set; }

        public string Tag { get; set; }

        public string TooltipText { get; set; }

        public string Parameter { get; set; }

        public bool Visible { get; set; }

        public bool Enabled { get; set; }

        public bool BeginGroup { get; set; }

        public bool Temporary { get; internal set; }

        /// <summary>The command bar holding the control.</summary>
        public CommandBar Parent { get; internal set; }

        /// <summary>1-based position in the parent's controls (0 once deleted).</summary>
        public int Index
        {
            get { return Parent == null ? 0 : Parent.Controls.IndexOf(this); }
        }

        /// <summary>Host side: true once Delete() was called.</summary>
        public bool IsDeleted { get; private set; }

        public void Delete()
        {
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
            IsDeleted = true;
        }

        /// <summary>Runs the control's action (for a button: raises ClickEvent).</summary>
        public virtual void Execute()
        {
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Caption) ? TooltipText : Caption;
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        private CommandBarButton_ClickEventHandler click;

        internal CommandBarButton()
            : base(MsoControlType.msoControlButton)
        {
        }

        public MsoButtonStyle Style { get; set; }

        public stdole.Picture Picture { get; set; }

        public int FaceId { get; set; }

        public event CommandBarButton_ClickEventHandler ClickEvent
        {
            add
            {
                click += value;
                DetachOnDispose(() => click -= value);
            }
            remove
            {
                click -= value;
            }
        }

        /// <summary>Host side: the number of handlers on ClickEvent.</summary>
        public int ClickHandlerCount
        {
            get { return click == null ? 0 : click.GetInvocationList().Length; }
        }

        /// <summary>Clicks the button: raises ClickEvent.</summary>
        public override void Execute()
        {
            Click();
        }

        /// <summary>Host side: clicks the button; returns the handlers' CancelDefault.</summary>
        public bool Click()
        {
            bool cancelDefault = false;
            StandIn.Raise(click, h => ((CommandBarButton_ClickEventHandler)h)(this, ref cancelDefault));
            return cancelDefault;
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        internal CommandBarPopup()
            : base(MsoControlType.msoControlPopup)
        {
            CommandBar = new CommandBar(string.Empty) { PopupControl = this };
        }

        /// <summary>The popup's menu.</summary>
        public CommandBar CommandBar { get; private set; }

        public CommandBarControls Controls
        {
            get { return CommandBar.Controls; }
        }
    }

    #endregion

    #region Ribbon

    /// <summary>What the host hands the add-in to invalidate ribbon controls.</summary>
    public interface IRibbonUI
    {
        void Invalidate();

        void InvalidateControl(string ControlID);
    }

    /// <summary>The control a ribbon callback is called for.</summary>
    public interface IRibbonControl
    {
        string Id { get; }

        object Context { get; }

        string Tag { get; }
    }

    /// <summary>What the host asks an add-in for its ribbon XML.</summary>
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    /// <summary>Host side: an IRibbonUI that records the invalidations.</summary>
    public class RecordingRibbonUI : IRibbonUI
    {
        private readonly List<string> invalidatedControls = new List<string>();

        /// <summary>Number of Invalidate() calls.</summary>
        public int InvalidateCount { get; private set; }

        /// <summary>Ids given to InvalidateControl, in order.</summary>
        public IList<string> InvalidatedControls
        {
            get { return invalidatedControls.AsReadOnly(); }
        }

        /// <summary>Raised on each invalidation: the control id, or null for Invalidate().</summary>
        public event Action<string> Invalidated;

        public void Invalidate()
        {
            InvalidateCount++;
            var handler = Invalidated;
            if (handler != null)
            {
                handler(null);
            }
        }

        public void InvalidateControl(string ControlID)
        {
            invalidatedControls.Add(ControlID);
            var handler = Invalidated;
            if (handler != null)
            {
                handler(ControlID);
            }
        }

        public void Clear()
        {
            InvalidateCount = 0;
            invalidatedControls.Clear();
        }
    }

    /// <summary>Host side: a ribbon control to pass to the add-in's callbacks.</summary>
    public class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id, object context = null, string tag = "")
        {
            Id = id;
            Context = context;
            Tag = tag;
        }

        public string Id { get; private set; }

        public object Context { get; private set; }

        public string Tag { get; private set; }
    }

    #endregion

    #region Document properties

    public class DocumentProperty
    {
        public DocumentProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return Name + "=" + Value;
        }
    }

    public class DocumentProperties : COMObject, IEnumerable<DocumentProperty>
    {
        private readonly List<DocumentProperty> properties = new List<DocumentProperty>();

        public int Count
        {
            get { return properties.Count; }
        }

        /// <summary>By name or 1-based index; throws when absent.</summary>
        public DocumentProperty this[object Index]
        {
            get
            {
                var name = Index as string;
                if (name != null)
                {
                    var found = Find(name);
                    if (found == null)
                    {
                        throw OfficeErrors.NotFound("Document property", name);
                    }
                    return found;
                }
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > properties.Count)
                {
                    throw OfficeErrors.NotFound("Document property", Index);
                }
                return properties[i - 1];
            }
        }

        /// <summary>Host side: sets a property, adding it when absent.</summary>
        public DocumentProperty Set(string name, object value)
        {
            var found = Find(name);
            if (found == null)
            {
                found = new DocumentProperty(name, value);
                properties.Add(found);
            }
            else
            {
                found.Value = value;
            }
            return found;
        }

        private DocumentProperty Find(string name)
        {
            foreach (var property in properties)
            {
                if (string.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return property;
                }
            }
            return null;
        }

        public IEnumerator<DocumentProperty> GetEnumerator()
        {
            return new List<DocumentProperty>(properties).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    #endregion
}
