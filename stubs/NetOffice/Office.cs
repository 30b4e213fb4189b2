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
            // Position, MenuBar and Temporary are ignored in this stub, unlike Office, where
            // Position places the bar and Temporary makes it go away when the host application
            // closes.
            string name = OfficeErrors.IsMissing(Name) ? "Custom " + (bars.Count + 1) : Convert.ToString(Name);
            var bar = new CommandBar(name) { Parent = this };
            bars.Add(bar);
            return bar;
        }

        /// <summary>A built-in, visible bar such as "Menu Bar".</summary>
        internal void AddBuiltIn(string name)
        {
            bars.Add(new CommandBar(name) { Visible = true, Parent = this });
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
        internal CommandBar(string name)
        {
            Name = name;
            Controls = new CommandBarControls(this);
        }

        public string Name { get; private set; }

        public bool Visible { get; set; }

        public CommandBarControls Controls { get; private set; }

        /// <summary>The collection holding the bar (null for context menus and popups).</summary>
        internal CommandBars Parent { get; set; }

        public void Delete()
        {
            if (Parent != null)
            {
                Parent.Remove(this);
            }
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

        private CommandBar Parent { get; set; }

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
        /// Adds a CommandBarButton (Type missing or msoControlButton), a CommandBarPopup
        /// (msoControlPopup) or a plain CommandBarControl. Before is a 1-based position.
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            // Id, Parameter and Temporary are ignored in this stub, unlike Office, where an Id
            // adds that built-in control; edit, dropdown and combo box types give a plain
            // CommandBarControl here rather than their own control classes.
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
                    control = new CommandBarControl();
                    break;
            }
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
        internal CommandBarControl()
        {
            Caption = string.Empty;
            Tag = string.Empty;
            TooltipText = string.Empty;
            Visible = true;
        }

        public string Caption { get; set; }

        public string Tag { get; set; }

        public string TooltipText { get; set; }

        public bool Visible { get; set; }

        public bool BeginGroup { get; set; }

        /// <summary>The command bar holding the control.</summary>
        internal CommandBar Parent { get; set; }

        public void Delete()
        {
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }

        /// <summary>Runs the control's action (for a button: raises ClickEvent).</summary>
        public virtual void Execute()
        {
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        private CommandBarButton_ClickEventHandler click;

        internal CommandBarButton()
        {
        }

        public MsoButtonStyle Style { get; set; }

        public stdole.Picture Picture { get; set; }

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

        public override void Execute()
        {
            bool cancelDefault = false;
            StandIn.Raise(click, h => ((CommandBarButton_ClickEventHandler)h)(this, ref cancelDefault));
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        internal CommandBarPopup()
        {
            CommandBar = new CommandBar(string.Empty);
        }

        /// <summary>The popup's menu.</summary>
        internal CommandBar CommandBar { get; private set; }

        public CommandBarControls Controls
        {
            get { return CommandBar.Controls; }
        }
    }

    #endregion

    #region Ribbon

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
    }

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

        public void Invalidate()
        {
            InvalidateCount++;
        }

        public void InvalidateControl(string ControlID)
        {
            invalidatedControls.Add(ControlID);
        }
    }

    /// <summary>Host side: a ribbon control to pass to the add-in's callbacks.</summary>
    public class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id, object context)
        {
            Id = id;
            Context = context;
        }

        public string Id { get; private set; }

        public object Context { get; private set; }
    }

    #endregion

    #region Document properties

    public class DocumentProperty
    {
        internal DocumentProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; internal set; }
    }

    public class DocumentProperties : COMObject, IEnumerable<DocumentProperty>
    {
        private readonly List<DocumentProperty> properties = new List<DocumentProperty>();

        /// <summary>Sets a property, adding it when absent.</summary>
        internal void Set(string name, object value)
        {
            var found = Find(name);
            if (found == null)
            {
                properties.Add(new DocumentProperty(name, value));
            }
            else
            {
                found.Value = value;
            }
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
