/*
 * Renders one device as an owner-drawn row in a WinForms ListBox and turns mouse input on that row
 * into callbacks. DrawItem lays out the icon, name and detail rectangles from the current fonts
 * and stores them in fields. The click, double-click, move and hit-test handlers then test the
 * mouse position against those stored rectangles, so they reflect the most recent paint. Hovering
 * over one of the four icons starts a timer that shows a tooltip after the system hover delay.
 * Expanding, toggling the device and renaming go to handler fields set by the owner, and paired
 * laser and controller rows link to each other through two item fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ConnectionLibrary;

namespace BravaTor {

public enum TinyImageListIndicies : int {
    Up,Down,Left,Right,
}

public enum RunningStateImageIndicies : int {
    Stopped,Running,Disabled,
}

public enum DevStatusLightIndicies : int {
    WhiteOff,WhiteOn,GreenOn,GreenOff,BlueOn,RedOn,YellowOn,
}

public delegate void ListBoxItemToggleDelegate(DeviceListBoxItem item);
public delegate void ListBoxItemChangeNameDelegate(DeviceListBoxItem item, string name);

public class DeviceListBoxItem {
    /// <summary>
    /// Shared by every item and indexed by TinyImageListIndicies; it must be filled before the
    /// first paint of a paired row.
    /// </summary>
    public static Image[] TinyImages;
    protected Font NAME_FONT;
    protected Font SMALL_FONT;
    /// <summary>
    /// Both font heights are reduced by one pixel. Icons are square with side SMALL_FONT_HEIGHT, so
    /// they scale with the small font.
    /// </summary>
    private int NAME_FONT_HEIGHT { get {
        return NAME_FONT.Height-1;
    } }
    private int SMALL_FONT_HEIGHT { get {
        return SMALL_FONT.Height-1;
    } }
    
    public int ICON_WIDTH { get {
        return SMALL_FONT_HEIGHT;
    } }
    public int ICON_HEIGHT { get {
        return SMALL_FONT_HEIGHT;
    } }
    public Size ICON_IMAGE_SIZE { get; protected set; }
    
    public Device    Device    { get; protected set; }
    public Laser     AsLaser   { get; protected set; }
    public Controller AsController { get; protected set; }
    public Controller LaserController { get; protected set; }
    
    /// <summary>
    /// Set from outside to pair a laser row with its controller row, and the reverse. If either is
    /// non-null, the expand arrow is drawn and the partner's type name is appended to the type
    /// text.
    /// </summary>
    public DeviceListBoxItem LaserControllerItem = null;
    public DeviceListBoxItem ControllerLaserItem = null;
    public bool IsLaser    { get { return AsLaser != null; } }
    public bool IsController { get { return AsController != null; } }
    public bool HasController { get { return LaserController != null; } }
    public string SortKey { get { return Device.PortNameWithUnitSuffix; } }
    
    protected ListBox ParentListBox;
    
    public ListBoxItemToggleDelegate ListBoxItem_ToggleDeviceEnabledHandler;
    public ListBoxItemToggleDelegate ListBoxItem_ToggleItemExpandedHandler;
    public ListBoxItemChangeNameDelegate ListBoxItem_ChangeNameHandler;

    /// <summary>
    /// Sets the parent's ItemHeight, which applies to every row, so each new item overwrites it
    /// with the same value as long as the fonts match. For example, a small font 13 px high gives
    /// SMALL_FONT_HEIGHT 12, icon cells 12 wide, drawn images 11x11 and rows of 12 + 24 + 2 = 38
    /// px.
    /// </summary>
    public DeviceListBoxItem(ListBox parent, Device device) {
        ParentListBox              = parent;
        NAME_FONT                  = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
        SMALL_FONT                 = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Regular);
        ICON_IMAGE_SIZE            = new Size(ICON_WIDTH-1, ICON_HEIGHT-1);
        ParentListBox.ItemHeight   = ICON_HEIGHT + (SMALL_FONT_HEIGHT * 2) + 2;
        
        Device                     = device;
        AsLaser                    = device as Laser;
        AsController               = device as Controller;
        // Null unless the device is a laser that implements IDeviceHasController; otherwise it
        // takes that interface's Controller.
        LaserController            = ((AsLaser as IDeviceHasController)== null)
                                   ? null
                                   : ((AsLaser as IDeviceHasController).Controller);
        
        // TipTimer is created by its field initializer before this runs, so it can be configured
        // here. Using the system hover time makes the tooltip delay match other controls.
        TipTimer.Interval          = SystemInformation.MouseHoverTime;
        TipTimer.Tick             += TipTimer_Tick;
    }

    public override string ToString() {
        return Device.ToString();
    }
    
    private bool _Expanded = false;
    public bool Expanded {
        get {
            return _Expanded;
        }
        set {
            // The row is re-added only on a real change; assigning the current value does nothing.
            var changed        = (_Expanded != value);
            _Expanded          = value;
            if( changed ) ItemWasResized();
        }
    }
    
    private Image _RunningStateImage  = null;
    private Image _DevStatusLightImage  = null;

    public Image RunningStateImage {
        get {
            return _RunningStateImage;
        }
        set {
            // Only an actual change of image repaints, and it invalidates the whole list box
            // rather than just this row.
            if( _RunningStateImage != value ) InvalidateItem();
            _RunningStateImage = value;
        }
    }
    
    public Image DevStatusLightImage {
        get {
            return _DevStatusLightImage;
        }
        set {
            if( _DevStatusLightImage != value ) InvalidateItem();
            _DevStatusLightImage = value;
        }
    }

    protected Rectangle Bounds                  ;
    protected Rectangle OpenClosedIconBounds    ;
    protected Rectangle StartStopIconBounds     ;
    protected Rectangle StatusIconBounds        ;
    protected Rectangle DeviceTypeIconBounds    ;
    protected Rectangle NameBounds              ;
    protected Rectangle DeviceTypeNameBounds    ;
    protected Rectangle PortNameBounds          ;
    protected Rectangle WavelengthBounds        ;
    protected Rectangle SerialNumberBounds      ;
    protected Rectangle[] ToolTipBounds         ;
    protected Graphics CurrentGraphics          ;

    public void InvalidateItem() {
        if(ParentListBox != null) ParentListBox.Invalidate();
    }

    /// <summary>
    /// Removing and reinserting the item at its old position makes the ListBox take it as a new
    /// entry. Removal can move or clear the selection, so the selected index captured first is
    /// written back afterward. If the item is not in the list, only the selection is reassigned.
    /// </summary>
    public void ItemWasResized() {
        if(ParentListBox != null) {
            var index  = ParentListBox.SelectedIndex;
            var old    = ParentListBox.Items.IndexOf(this);
            if( old >= 0 ) {
                ParentListBox.Items.RemoveAt(old);
                ParentListBox.Items.Insert(old, this);
            }
            ParentListBox.SelectedIndex = index;
        }
    }

    public void DrawItem(object sender, DrawItemEventArgs e) {
        Bounds                          = e.Bounds;
        CurrentGraphics                 = e.Graphics;
        // Top row: four icon cells one ICON_WIDTH apart, starting 1 px in from the corner, then
        // the name filling the remaining width.
        var point                       = Bounds.Location + new Size(1, 1);
        OpenClosedIconBounds            = new Rectangle(point, ICON_IMAGE_SIZE); point.Offset(ICON_WIDTH, 0);
        StartStopIconBounds             = new Rectangle(point, ICON_IMAGE_SIZE); point.Offset(ICON_WIDTH, 0);
        StatusIconBounds                = new Rectangle(point, ICON_IMAGE_SIZE); point.Offset(ICON_WIDTH, 0);
        DeviceTypeIconBounds            = new Rectangle(point, ICON_IMAGE_SIZE); point.Offset(ICON_WIDTH, 0);
        ToolTipBounds                   = new Rectangle [] {
                                             OpenClosedIconBounds
                                            ,StartStopIconBounds
                                            ,StatusIconBounds
                                            ,DeviceTypeIconBounds
                                         };
        NameBounds                      = new Rectangle(point, new Size(
                                             Bounds.Width-ICON_WIDTH*4
                                            ,1+ICON_HEIGHT+SMALL_FONT_HEIGHT
                                         ));
        // Second row starts at the left edge, ICON_HEIGHT below the top (image height plus one).
        // The type name spans the width of the icon cells.
        point                           = Bounds.Location;
        point.Offset(0, ICON_IMAGE_SIZE.Height+1);
        DeviceTypeNameBounds            = new Rectangle(point, new Size(NameBounds.X-Bounds.X, SMALL_FONT_HEIGHT));
        point.Offset(0, SMALL_FONT_HEIGHT);
        // Third row: lasers get a wavelength cell of 3.25 icon widths, other devices a blank gap
        // of half that. The serial number comes next, and the port name sits in a 4.5-icon-width
        // cell at the right. With ICON_WIDTH 12 and a 200 px row: w = 39, p = 54, and the port
        // starts at 146. A laser gets wavelength 0-39 and serial 39-146; other devices get a 19 px
        // gap and serial 19-146.
        var w                           = (int)(ICON_WIDTH*3.25);
        var p                           = (int)(ICON_WIDTH*4.5);
        var sn                          = Bounds.Width - p;
        if(AsLaser != null) {
            WavelengthBounds            = new Rectangle(point, new Size(w, SMALL_FONT_HEIGHT));
            point.Offset(w, 0); sn-=w;
        }
        else {
            point.Offset(w/2, 0); sn-=w/2;
        }
        SerialNumberBounds              = new Rectangle(point, new Size(sn, SMALL_FONT_HEIGHT));
        point.Offset(sn, 0);
		PortNameBounds                  = new Rectangle(point, new Size(p, SMALL_FONT_HEIGHT));


        e.Graphics.SmoothingMode        = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        e.DrawBackground();
        e.DrawFocusRectangle();
        var brush                       = new SolidBrush(e.ForeColor);
        e.Graphics.DrawString(Device.Nickname, NAME_FONT, brush, NameBounds);
        { var text                      = Device.SystemTypePublicName;
            if(LaserControllerItem      != null) text += "/" + LaserControllerItem.Device.SystemTypePublicName;
            if(ControllerLaserItem      != null) text += "/" + ControllerLaserItem.Device.SystemTypePublicName;
        e.Graphics.DrawString(text, SMALL_FONT, brush, DeviceTypeNameBounds); }
        // The arrow is drawn only on paired rows. A laser row points down when expanded and right
        // when collapsed, while a non-laser row always shows the up arrow.
        if(LaserControllerItem          != null ||
           ControllerLaserItem          != null) e.Graphics.DrawImage(TinyImages[
            (AsLaser                    != null
            ?Expanded?(int)TinyImageListIndicies.Down
                     :(int)TinyImageListIndicies.Right
            :(int)TinyImageListIndicies.Up
            )],OpenClosedIconBounds);
        // Only lasers get a running-state image; the device icon and status light are drawn for
        // every device.
        if(AsLaser                      != null) e.Graphics.DrawImage(_RunningStateImage, StartStopIconBounds);
        e.Graphics.DrawImage(Device.Icon, DeviceTypeIconBounds);
        e.Graphics.DrawImage(_DevStatusLightImage, StatusIconBounds);
        { var text                      = "";
            if(AsLaser                  != null) text = String.Format("{0}nm ", AsLaser.Wavelength);
        e.Graphics.DrawString(text, SMALL_FONT, brush, WavelengthBounds); }
        e.Graphics.DrawString(Device.PortNameWithUnitSuffix, SMALL_FONT, brush, PortNameBounds);
        e.Graphics.DrawString(Device.SerialNumber, SMALL_FONT, brush, SerialNumberBounds);
        // The brush is created for each paint and disposed here, while the fonts live as long as
        // the item.
        brush.Dispose();
    }

    public bool HitTest(MouseEventArgs e) {
        return Bounds.Contains(e.Location);
    }
    
    /// <summary>
    /// Any tooltip is hidden first. A click on the arrow cell toggles expansion only for paired
    /// rows. A click on the start/stop cell raises the toggle callback without checking whether the
    /// device is a laser.
    /// </summary>
    public void MouseClick(object sender, MouseEventArgs e) {
        HideToolTip();
        if(OpenClosedIconBounds.Contains(e.Location)) {
            if(LaserControllerItem != null ||
               ControllerLaserItem != null
            ) OnToggleItemExpanded();
        }
        else if(StartStopIconBounds.Contains(e.Location)) {
            OnToggleDeviceEnabled();
        }
    }
    
    public void MouseDoubleClick(object sender, MouseEventArgs e) {
        // Only a double-click inside the name rectangle starts inline renaming.
        if(NameBounds.Contains(e.Location)) {
            EditNickname();
        }
    }
    
    private void TipTimer_Tick(object sender, EventArgs e) {
        // Stopping the timer makes each hover show the tooltip once, not on every interval.
        TipTimer.Stop();
        ShowToolTip();
    }
    /// <summary>
    /// One ToolTip is shared by all items, and hiding is done per parent list box, so any row can
    /// hide a tip another row showed.
    /// </summary>
    protected static ToolTip ToolTipInstance = new ToolTip();
    protected Timer TipTimer = new Timer();
    protected int PreviousIndex = -1;

    public void MouseMove(object sender, MouseEventArgs e) {
        // Icons are checked in the order OpenClosed, StartStop, Status, DeviceType, matching
        // tooltip text cases 0-3. Outside all of them the tip is hidden and the arrow cursor
        // restored.
        for(var i=0; i<ToolTipBounds.Length; i++) {
            if(ToolTipBounds[i].Contains(e.Location)) {
                EnableToolTip(i);
                Cursor.Current = Cursors.Hand;
                return;
            }
        }
        HideToolTip();
        Cursor.Current = Cursors.Arrow;
        PreviousIndex = -1;
    }
    
    protected void EnableToolTip(int index) {
        // Only a move onto a different icon restarts the delay; moving within one icon does not
        // reset it. HideToolTip must run before PreviousIndex is set, because it resets the index
        // to -1.
        if(index != PreviousIndex) {
            HideToolTip();
            PreviousIndex = index;
            TipTimer.Stop();
            TipTimer.Start();
        }
    }
    
    protected void ShowToolTip() {
        // If the mouse left the icons before the timer fired, PreviousIndex is -1 and nothing is
        // shown. Otherwise the tip appears 20 px below the icon's top-left corner, in list box
        // coordinates.
        if(PreviousIndex >= 0) {
            var point  = ToolTipBounds[PreviousIndex].Location;
            point.Offset(0, 20);
            ToolTipInstance.Show(GetToolTipText(PreviousIndex), ParentListBox, point);
        }
    }
    
    protected void HideToolTip() {
        ToolTipInstance.Hide(ParentListBox);
        PreviousIndex = -1;
    }
    
    protected string GetToolTipText(int index) {
        // Case indices follow ToolTipBounds order. Index 3, the device-type icon, falls through to
        // the generic hover text for the device type.
        switch(index) {
            // Controller rows always get the "Hide" text; laser rows get it only when expanded.
            case 0: if(LaserControllerItem != null ||
                      ControllerLaserItem != null
            ) return (_Expanded || AsController != null
            ? "Hide Mini Controller Details"
            : "Show Mini Controller Details"
            );
            else return "No details to hide or show";

            case 1: { var laser = Device as Laser;
            if(laser          != null
            ) return (laser.LaserEnabled_AsBool
            ? "Stop laser emissions"
            : "Start laser emissions"
            );
            else return "Device cannot be started or stopped"; }

            // Later matching tests overwrite earlier ones, so active emission beats standby and
            // standby beats fault. When no flags match, the ready text remains.
            case 2: { var status = Device.SystemStatus_AsUint;
            string result        = "Device indicates ready status";
            if(status.FlagsSet(
            SystemStatusCodes.Fault_With_Reset
            | SystemStatusCodes.General_Fault
            )) result            = "Device indicates a fault or error";
            if(status.FlagsSet(
                SystemStatusCodes.SP_Ready
            )) result            = "Device indicates standby status";
            if(status.FlagsSet(
                SystemStatusCodes.SP_CW_Enable
            )) result            = "Device indicates active emission status";
            return result; }
        }
        return DeviceNames.DeviceListBoxItem_HoverText(Device.SystemTypePublicName);
    }

    protected void OnToggleDeviceEnabled() {
        if(ListBoxItem_ToggleDeviceEnabledHandler != null) {
            ListBoxItem_ToggleDeviceEnabledHandler(this);
        }
    }

    protected void OnToggleItemExpanded() {
        if(ListBoxItem_ToggleItemExpandedHandler != null) {
            ListBoxItem_ToggleItemExpandedHandler(this);
        }
    }

    public void EditNickname() {
        // Places a borderless text box over the name rectangle in the name font, limited to 31
        // characters. Editor_Exit is called when editing ends.
        this.Editor     = new InlineTextEditor(Editor_Exit){
            Parent = ParentListBox,
            BorderStyle = System.Windows.Forms.BorderStyle.None,
            Font = NAME_FONT,
            Text = SafeAccess.String("Nickname", ()=>{return Device.Nickname;}),
            Bounds = NameBounds,
            MaxLength = 31,
        };
    }
    /// <summary>
    /// On commit, the new text goes to the rename handler before the editor is hidden; with no
    /// handler the edit is dropped. Clearing Editor makes any later exit call skip straight to the
    /// repaint.
    /// </summary>
    private void Editor_Exit(bool commit) {
        if(Editor != null) {
            if(commit) {
                if(this.ListBoxItem_ChangeNameHandler != null) {
                    this.ListBoxItem_ChangeNameHandler(this, this.Editor.Text);
                }
            }
            this.Editor.Hide();
            this.Editor = null;
        }
        InvalidateItem();
    }

    private          InlineTextEditor Editor;
}

}
