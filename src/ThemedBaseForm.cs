using System;
using System.Windows.Forms;

/// <summary>
/// Borderless window whose labels the skin styles: ApplyTheme gives them the skin's PopupLabel1..6
/// in order.
/// </summary>
public abstract class ThemedBaseForm : BorderlessForm {
    /// <summary>
    /// The labels that PopupLabel1..6 style, in that order.
    /// </summary>
    protected abstract Control[] GetThemedLabels();

    /// <summary>
    /// Runs on load and after each skin change. A setting without a font name, as before any skin
    /// is loaded, leaves its label as designed.
    /// </summary>
    internal void ApplyTheme() {
        AlteTor.Skin1 skin = AppContext.GetInstance().CurrentSkin;
        AlteTor.LblSettings[] settings = new AlteTor.LblSettings[] {
            skin.PopupLabel1, skin.PopupLabel2, skin.PopupLabel3, skin.PopupLabel4, skin.PopupLabel5, skin.PopupLabel6
        };
        Control[] labels = this.GetThemedLabels();
        for (int i = 0; i < labels.Length; i++) {
            if (!string.IsNullOrEmpty(settings[i].FontName)) {
                AppContext.ApplySettings(labels[i], settings[i]);
            }
        }
    }

    protected override void OnLoad(EventArgs e) {
        base.OnLoad(e);
        this.ApplyTheme();
    }
}
