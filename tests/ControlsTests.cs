/*
 * Drives the skinned controls by calling their protected event overrides by name through the
 * statically imported Ui helpers Call and Field, so no real mouse or keyboard input is needed. A
 * few tests show a form so that item bounds, layout and screen coordinates exist. Each test builds
 * its own control and checks the state the override leaves behind: slider values and change
 * counts, checked state, selection and row order, rendered pixels, and the borderless form's
 * position and caption colour.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Ui;

// Job 17: sliders, skinned buttons and owner-drawn lists, driven through their own event overrides.
public class ControlsTests
{
    private static MouseEventArgs At(int x, int y)
    {
        // A single left-button click at (x, y), used for the down, move and up events alike.
        return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
    }

    /// <summary>
    /// The slider is 200 × 100. Horizontal: x 150 of 200 gives 75. Vertical: y 20 from the top is
    /// 80 of 100 from the bottom.
    /// </summary>
    [Theory]
    [InlineData(true, false, false, 150, 0, 75)]   // horizontal: x over the width
    [InlineData(true, false, true, 103, 0, 50)]    // within 3 px of the centre it snaps to 50
    [InlineData(false, false, false, 0, 20, 80)]   // vertical: 0 at the bottom
    [InlineData(false, true, false, 0, 0, 25)]     // round: 135° from the right
    public void SliderDragCommitsOnRelease(bool horizontal, bool round, bool centred, int x, int y, double expected)
    {
        ParameterSlider slider = new ParameterSlider { Size = new Size(200, 100) };
        slider.SetHorizontal(horizontal);
        slider.SetInverted(round);
        slider.SetCentered(centred);
        int changes = 0;
        slider.AddValueChanged((s, e) => changes++);
        Call(slider, "OnMouseDown", At(10, 90));
        Call(slider, "OnMouseMove", At(x, y));
        // The move is not committed: the value still reads 0 after it.
        Assert.Equal(0d, slider.GetValue());
        Call(slider, "OnMouseUp", At(199, 99));
        // A release at (199, 99) would read near the maximum, yet the committed value is the one
        // from the last move, and the change event fires only once.
        Assert.Equal(expected, slider.GetValue(), 3);
        Assert.Equal(1, changes);
    }

    [Fact]
    public void UserClickTogglesCheckableButtonButSetCheckedRaisesNothing()
    {
        ActionButton button = new ActionButton();
        button.SetCheckable(true);
        int changes = 0;
        button.AddCheckedChanged((s, e) => changes++);
        // A programmatic SetChecked raises no event. The click below flips true to false and
        // raises exactly one event.
        button.SetChecked(true);
        Assert.Equal(0, changes);
        Call(button, "OnClick", EventArgs.Empty);
        Assert.False(button.IsChecked());
        Assert.Equal(1, changes);
        ActionButton plain = new ActionButton();
        // A button not made checkable stays unchecked after a click.
        Call(plain, "OnClick", EventArgs.Empty);
        Assert.False(plain.IsChecked());
    }

    [Fact]
    public void CheckedButtonDrawsItsTextInTheCheckedColour()
    {
        ActionButton button = new ActionButton { Size = new Size(60, 40), Text = "W", Font = new Font(FontFamily.GenericSansSerif, 24f, FontStyle.Bold), ForeColor = Color.Blue };
        button.SetTextColor(Color.Red);
        // Renders the button and reports whether any pixel exactly matches the given colour's ARGB
        // value.
        Func<Color, bool> drawn = colour =>
        {
            Bitmap bitmap = new Bitmap(60, 40);
            button.DrawToBitmap(bitmap, new Rectangle(0, 0, 60, 40));
            for (int i = 0; i < 60 * 40; i++)
            {
                if (bitmap.GetPixel(i % 60, i / 60).ToArgb() == colour.ToArgb())
                {
                    return true;
                }
            }
            return false;
        };
        // Unchecked, the text is drawn in the blue ForeColor, so no red appears. The colour set by
        // SetTextColor shows only once the button is checked.
        Assert.False(drawn(Color.Red));
        button.SetChecked(true);
        Assert.True(drawn(Color.Red));
    }

    [Fact]
    public void CtrlASelectsAllAndDeleteIsOnlyReported()
    {
        CustomListView list = new CustomListView { MultiSelect = true };
        list.Items.Add("a");
        list.Items.Add("b");
        int requests = 0, downs = 0;
        list.AddDeleteRequested((s, e) => requests++);
        list.KeyDown += (s, e) => downs++;
        // The KeyDown event still fires for both keys, hence 2 below. Delete only raises
        // DeleteRequested; the list itself removes nothing.
        Call(list, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
        Assert.True(list.Items[0].Selected && list.Items[1].Selected);
        Call(list, "OnKeyDown", new KeyEventArgs(Keys.Delete));
        Assert.Equal(1, requests);
        Assert.Equal(2, downs);
        Assert.Equal(2, list.Items.Count);
    }

    [Fact]
    public void DraggedRowLandsAboveTheTargetRow()
    {
        // The form is shown so the rows get real bounds and PointToScreen gives usable
        // coordinates.
        Form form = new Form();
        CustomListView list = new CustomListView { View = View.Details, Dock = DockStyle.Fill };
        form.Controls.Add(list);
        list.Items.AddRange(new[] { new ListViewItem("A"), new ListViewItem("B"), new ListViewItem("C"), new ListViewItem("D") });
        form.Show();
        list.Items[0].Selected = true;
        // CreateDragData is non-public, so reflection fetches it to build the payload a drag of
        // the selected rows would carry.
        object data = list.GetType().GetMethod("CreateDragData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, null);
        Rectangle target = list.Items[2].Bounds;
        // The drop point is 5 px in from the left of row C (index 2), halfway down the row.
        Point p = list.PointToScreen(new Point(target.X + 5, target.Y + (target.Height / 2)));
        // First drop: A moves above C, which gives BACD.
        Call(list, "OnDragDrop", new DragEventArgs(new DataObject(data), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
        string order = string.Empty;
        foreach (ListViewItem item in list.Items)
        {
            order += item.Text;
        }
        // With rows selected above (A) and below (D) the target C, both land above it.
        list.Items[3].Selected = true;
        data = list.GetType().GetMethod("CreateDragData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, null);
        // Second drop at the same point, still over C: A and D both land above it, giving BADC,
        // and A at index 1 stays selected.
        Call(list, "OnDragDrop", new DragEventArgs(new DataObject(data), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
        foreach (ListViewItem item in list.Items)
        {
            order += item.Text;
        }
        form.Close();
        Assert.Equal("BACDBADC", order);
        Assert.True(list.Items[1].Selected);
    }

    [Fact]
    public void CaptionPanelDrawsANewHeaderAndTakesNoHeight()
    {
        // Alpha is forced to 255 so the colour matches opaque drawn pixels, whatever alpha the
        // stored integer carries.
        Color header = Color.FromArgb(255, Color.FromArgb(AppContext.GetInstance().PanelHeaderStyle.ForeColor));
        Func<CaptionPanel, bool> drawn = panel =>
        {
            // Reads the panel's renderedImage field directly and scans it as a Bitmap.
            Bitmap bitmap = (Bitmap)panel.renderedImage;
            for (int i = 0; i < bitmap.Width * bitmap.Height; i++)
            {
                if (bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb() == header.ToArgb())
                {
                    return true;
                }
            }
            return false;
        };
        // A header set after a skin was composed is drawn into the composed bitmap.
        CaptionPanel skinned = new CaptionPanel { Size = new Size(120, 60) };
        skinned.SetImageName("1657580697");
        skinned.Header = "WWW";
        Assert.True(drawn(skinned));
        // The shared-background panel draws its header too.
        Image background = AppContext.GetInstance().MainBackground;
        // MainBackground is swapped for a blank 200 × 100 bitmap only while this panel is built,
        // then restored for the rest of the run.
        AppContext.GetInstance().MainBackground = new Bitmap(200, 100);
        CaptionPanel shared = new CaptionPanel { Size = new Size(120, 60), Header = "WWW" };
        shared.SetImageName("img1");
        AppContext.GetInstance().MainBackground = background;
        Assert.True(drawn(shared));
        // Squeezed to no height, the panel throws nothing.
        skinned.Height = 0;
    }

    // Job 16: a dragged window snaps to the screen edge and to another window's edge; its caption
    // takes the inactive colour when it loses focus and the header colour when it gets it back.
    [Fact]
    public void DraggedWindowSnapsToEdgesAndItsCaptionFollowsActivation()
    {
        // AppPaths is shown at 400, 300, 300 × 200, and its left edge at x 400 is the window edge
        // the dragged form snaps to.
        using (AppPaths app = new AppPaths())
        using (BorderlessForm form = new BorderlessForm { Options = app, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 300, 200, 150) })
        {
            app.Show();
            app.Bounds = new Rectangle(400, 300, 300, 200);
            form.Show();
            // The form is grabbed at (50, 50). Moving to x −42 shifts it 92 px from left 100 to 8,
            // close enough to the screen edge to snap to 0.
            Call(form, "OnMouseDown", At(50, 50));
            Call(form, "OnMouseMove", At(-42, 50));
            Assert.Equal(0, form.Left);
            // The right edge lands 6 px short of the main window's left edge.
            Call(form, "OnMouseMove", At(244, 50));
            // 200 is the snapped position beside the main window, not the raw position the move
            // alone would give.
            Assert.Equal(200, form.Left);
            Call(form, "OnDeactivate", EventArgs.Empty);
            // m_clrCaptionText is read by reflection. Deactivation sets it to InactiveHeaderColor,
            // and activation sets it back to the form header's ForeColor, both at full alpha.
            Assert.Equal(Color.FromArgb(255, Color.FromArgb(AppContext.GetInstance().InactiveHeaderColor)), Field<Color>(form, "m_clrCaptionText"));
            Call(form, "OnActivated", EventArgs.Empty);
            Assert.Equal(Color.FromArgb(255, Color.FromArgb(AppContext.GetInstance().FormHeaderStyle.ForeColor)), Field<Color>(form, "m_clrCaptionText"));
        }
    }
}
