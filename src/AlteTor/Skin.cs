/*
 * Describes a visual skin as plain data with no logic. Small value structs each bundle one kind of
 * setting: text style, button, bar, label, panel or playlist-item colors. Skin1 holds one such
 * struct per named element of the main window, the playlist, the presets area, the popups and the
 * shared form chrome. Colors are kept as Int32 rather than Color, and fonts as a name, size and
 * style, so callers must build the drawing objects themselves.
 */
using System;
using System.Drawing;

namespace AlteTor
{
    /// <summary>
    /// The nine values pair a horizontal position (Left, Center, Right) with a vertical one (Top,
    /// Mid, Bot). Horizontal is grouped first, so the underlying value is 3 × horizontal +
    /// vertical: CenterMid is 3 × 1 + 1 = 4 and RightBot is 8.
    /// </summary>
    public enum TextAlignFormat { LeftTop, LeftMid, LeftBot, CenterTop, CenterMid, CenterBot, RightTop, RightMid, RightBot }

    /// <summary>
    /// Holds text styling only, with no Location or Size, so Skin1 uses it for headers and form
    /// text that take their position from elsewhere.
    /// </summary>
    public struct PanelSettings
    {
        public string FontName;
        public float FontSize;
        public FontStyle FontStyle;
        public Int32 ForeColor;
        public TextAlignFormat TextAllign;
    }

    /// <summary>
    /// Unlike PanelSettings it has a Location and a second color, ForeColorChecked. Skin1 uses it
    /// for checkbox fields such as ShuffleCheckBox as well as for plain buttons. It carries no
    /// Size.
    /// </summary>
    public struct BtnSettings
    {
        public Point Location;
        public string FontName;
        public float FontSize;
        public FontStyle FontStyle;
        public Int32 ForeColor;
        public Int32 ForeColorChecked;
        public TextAlignFormat TextAllign;
    }

    /// <summary>
    /// Circle and Horizontal are separate flags, so nothing here stops both from being set or both
    /// from being clear.
    /// </summary>
    public struct BarSettings
    {
        public Point Location;
        public bool Circle;
        public bool Horizontal;
        public Int32 ProgressColor;
        public float ProgressWidth;
    }

    /// <summary>
    /// Holds both Location and Size with font and two colors. Skin1 also uses it for non-label
    /// areas such as MainForm, Spectrum, CommonListView and PresetsPanel.
    /// </summary>
    public struct LblSettings
    {
        public Point Location;
        public Size Size;
        public string FontName;
        public float FontSize;
        public FontStyle FontStyle;
        public Int32 ForeColor;
        public Int32 BackColor;
    }

    /// <summary>
    /// Holds only geometry and a background color, with no font fields.
    /// </summary>
    public struct PnlSettings
    {
        public Point Location;
        public Size Size;
        public Int32 BackColor;
    }

    /// <summary>
    /// Holds three colors and no geometry. Skin1 keeps five of these, one for each playlist-item
    /// state: plain, active, played, selected, and selected plus active.
    /// </summary>
    public struct PliSettings
    {
        public Int32 ForeColor;
        public Int32 BackColor;
        public Int32 RectColor;
    }

    /// <summary>
    /// A reference type whose members are struct fields, not properties. An assignment such as
    /// skin.PosBar.Location = p therefore changes the skin itself. Copying PosBar into a local
    /// variable and editing the copy leaves the skin unchanged.
    /// </summary>
    public class Skin1
    {
        public string SkinVersion;
        public LblSettings MainForm;
        public Int32 MainFormCornerRadius;
        public BtnSettings MenuBtn;
        public BtnSettings BtnEnvironment, BtnEffects, MinimizeBtn, ExitBtn;
        public PnlSettings PanelEffects;
        public LblSettings TimeLabel, TotalTimeLabel, TitleLabel, PosLabel;
        public BarSettings PosBar;
        public LblSettings Spectrum;
        public int Col0, Col1, Col2, Col3;
        public BtnSettings BtnPL;
        public BtnSettings ShuffleCheckBox, RepeatCheckBox;
        public BtnSettings BtnEject, BtnPlayPause, BtnStop, BtnPrev, BtnNext;
        public BtnSettings MuteBtn;
        public BarSettings VolBar, PanBar;
        public BtnSettings EqCheckBox;
        public BarSettings EqBar;
        public int EqBarStepX, EqBarStepY;
        public BtnSettings BtnEQPresets, BtnPrevEQPreset, BtnNextEQPreset;
        public BtnSettings BtnOpenImage, BtnPrevImage, BtnNextImage;
        public BtnSettings EchoCheckBox;
        public BarSettings EchoBar;
        public BtnSettings ReverbCheckBox;
        public BarSettings ReverbBar;
        public BtnSettings BtnOptions, BtnScheduler, BtnRec;
        public BarSettings SystemVolumeBar;
        public BtnSettings BtnMaxOpacity, BtnPrevOpacity, BtnNextOpacity;
        public LblSettings ScheduledLabel;
        public BtnSettings TimerCheckBox, PowerCheckBox;
        public LblSettings TimerLabel;
        public BarSettings TimerBar;
        public BtnSettings BtnAbout;

        public LblSettings CommonListView;
        public BtnSettings CommonButton;
        public BtnSettings GroupButton;
        public PnlSettings GroupIcon;
        public LblSettings PresetControlLabel1, PresetControlLabel2;
        public BarSettings PresetControlVolBar, PresetControlPanBar;
        public BtnSettings PresetControlButton;
        public PnlSettings PresetControlIcon;
        public Int32 PLLineColor;
        public PliSettings PLItem;
        public PliSettings PLItemActive;
        public PliSettings PLItemPlayed;
        public PliSettings PLItemSelected;
        public PliSettings PLItemSelectedActive;

        public LblSettings PresetsPanel;
        public BtnSettings BtnNewTheme, BtnStopTheme, BtnImportTheme, BtnSaveTheme;
        public BtnSettings BtnMenuEnvironment;
        public BtnSettings BtnNewPreset, BtnEditPreset, BtnDeletePreset, BtnStopAllPresets, BtnMutePresets;
        public BarSettings PresetsVolBar, PresetsPanBar;
        
        public Int32 PopupFormCornerRadius;
        public LblSettings PopupLabel1, PopupLabel2, PopupLabel3, PopupLabel4, PopupLabel5, PopupLabel6;

        /// <summary>
        /// These use PanelSettings, so they supply only text style and leave placement to the form
        /// that applies them.
        /// </summary>
        public PanelSettings CommonPanelHeader, CommonFormHeader, CommonForm;
        public Int32 CommonFormHeaderInactiveColor;
        public Int32 CommonFormHeaderPadding;
        public Int32 CommonBarProgressColor;
        public float CommonBarProgressWidth;
        public Int32 CommonCornerRadius;
    }

}
