/*
 * Turns a Form into a skinned, frameless window that the user drags by its client area, with
 * optional edge snapping to the screen and to other visible forms. The background is a cached
 * bitmap, rebuilt from the shared popup image whenever the form's size changes. OnPaint draws that
 * bitmap, then the caption text, which is clipped before the close button. RefreshTheme runs on
 * Load: it rebuilds the bitmap, reapplies the window shape and pushes fonts, colours and skins
 * down through nested panels. Activation changes only the caption colour and repaints the caption
 * strip.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Text;
using System.Xml.Serialization;
using System.Resources;

public class BorderlessForm : System.Windows.Forms.Form
{
	private AppContext m_appContext = AppContext.GetInstance();
	internal AppPaths Options;
	/// <summary>
	/// When true, OnPaint returns at once and draws nothing, neither background nor caption.
	/// </summary>
	internal bool PaintSuspended;
	/// <summary>
	/// Cursor position in client coordinates at mouse-down. The drag offset stays constant, so the
	/// grabbed point remains under the cursor while moving.
	/// </summary>
	private int m_ptlx;
	private int m_ptly;
	internal ActionButton CloseButton;

	/// <summary>
	/// Owned by the form. DrawLayout disposes the previous bitmap when it builds a new one, and
	/// Dispose releases the last one.
	/// </summary>
	internal Image Background;
	private bool m_bMouseDown;
	public ToolTip ToolTips;
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Alpha is forced to 255, so a stored colour value with zero alpha still draws opaque. The
	/// Activated and Deactivate handlers replace this value later.
	/// </summary>
	private Color m_clrCaptionText = Color.FromArgb(255, Color.FromArgb( AppContext.GetInstance().FormHeaderStyle.ForeColor ));
	
	public BorderlessForm()
	{
	    InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			if(components != null)
			{
				components.Dispose();
			}
			if(Background != null)
			{
				Background.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	


	protected override void OnMouseDown(MouseEventArgs e)
	{
		m_ptlx = e.X;
		m_ptly = e.Y;
		m_bMouseDown = true;
		base.OnMouseDown (e);
	}
	protected override void OnMouseUp(MouseEventArgs e)
	{
		m_bMouseDown = false;
		base.OnMouseUp (e);
	}
	protected override void OnMouseMove(MouseEventArgs e)
	{
		if(m_bMouseDown)
		{
			// New top-left is the current position plus the cursor movement since mouse-down. For
			// example, grabbed at (30,5) with the cursor now at (42,9), the form moves 12 right
			// and 4 down.
			int x = Left + e.X - m_ptlx;
			int y = Top + e.Y - m_ptly;
			// Snapping applies only once Options has been set and the snap setting is on;
			// otherwise the form follows the cursor freely.
			if( (Options!=null) && (AudioServices.Settings.OptSnapWindows == true) )
			{
				this.SnapToScreen(ref x,ref y);
			}
			Location = new Point(x, y);
		}
		base.OnMouseMove (e);
	}

	/// <summary>
	/// Adjusts a proposed top-left in place. It snaps first to the edges of the screen containing
	/// that point, then to the edges of each other visible form, so a form's edge can override a
	/// screen edge.
	/// </summary>
	internal void SnapToScreen(ref int x, ref int y)
	{
		int iSnapTreshold = 10;
		Rectangle rcScreen = Screen.GetBounds( new Point(x,y) );
		int iScreenLeft = rcScreen.Left;
		int iScreenRight = rcScreen.Right;
		int iScreenTop = rcScreen.Top;
		int iScreenBottom = rcScreen.Bottom;

		// Within 10 px of an edge the coordinate jumps onto it, e.g. x = 7 with the screen's left
		// at 0 becomes 0. Right and bottom are tested after left and top and win if both match.
		if( Math.Abs(x-iScreenLeft) <= iSnapTreshold) x = iScreenLeft;
		if( Math.Abs(y-iScreenTop) <= iSnapTreshold ) y = iScreenTop;
		if( Math.Abs(iScreenRight-(x+this.Width)) <= iSnapTreshold  ) x = iScreenRight - this.Width;
		if( Math.Abs(iScreenBottom-(y+this.Height)) <= iSnapTreshold ) y = iScreenBottom - this.Height;

		int i=0;
		while( i < Application.OpenForms.Count)
		{
			try
			{
				// The index is advanced inside the try, so a form that throws while being read is
				// skipped instead of retried forever.
				Form thisForm = Application.OpenForms[i++];
				if( (thisForm!=this) && (thisForm.Visible)) 
				{
					this.SnapToForm(ref x, ref y, iSnapTreshold, thisForm);
				}
			}
			catch
			{}
		}
	}
	/// <summary>
	/// Eight tests in order: left to left, top to top, left against frm's right, top against its
	/// bottom, right against its left, bottom against its top, right to right, bottom to bottom. A
	/// later match overrides an earlier one on the same axis. Horizontal snaps need this form's
	/// current vertical span to overlap frm's, and vertical snaps need its horizontal span to; the
	/// current bounds are used, not the proposed x and y.
	/// </summary>
	private void SnapToForm
		(ref int x, ref int y, int iSnapTreshold, Form frm)
	{
		if( Math.Abs(x-frm.Left) <= iSnapTreshold && this.Top<=frm.Bottom && this.Bottom>=frm.Top)
		{
			x = frm.Left;
		}
		if( Math.Abs(y-frm.Top) <= iSnapTreshold && this.Left<=frm.Right && this.Right>=frm.Left)
		{
			y = frm.Top;
		}
		if( Math.Abs(x-(frm.Left+frm.Width)) <= iSnapTreshold && this.Top<=frm.Bottom && this.Bottom>=frm.Top)
		{
			x = frm.Left + frm.Width;
		}
		if( Math.Abs(y-(frm.Top+frm.Height)) <= iSnapTreshold && this.Left<=frm.Right && this.Right>=frm.Left)
		{
			y = frm.Top + frm.Height;
		}
		if( Math.Abs(x+this.Width-frm.Left) <= iSnapTreshold && this.Top<=frm.Bottom && this.Bottom>=frm.Top)
		{
			x = frm.Left - this.Width;
		}
		if( Math.Abs(y+this.Height-frm.Top) <= iSnapTreshold && this.Left<=frm.Right && this.Right>=frm.Left)
		{
			y = frm.Top - this.Height;
		}
		if( Math.Abs(x+this.Width-(frm.Left+frm.Width)) <= iSnapTreshold && this.Top<=frm.Bottom && this.Bottom>=frm.Top)
		{
			x = frm.Left + frm.Width - this.Width;
		}
		if( Math.Abs(y+this.Height-(frm.Top+frm.Height)) <= iSnapTreshold && this.Left<=frm.Right && this.Right>=frm.Left)
		{
			y = frm.Top + frm.Height - this.Height;
		}
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		if(PaintSuspended == true) return;
		// The background is rebuilt only when a popup image exists and the cached bitmap is
		// missing or sized differently, and never in the designer. Ordinary repaints reuse the
		// cached bitmap.
		if(AppContext.GetInstance().PopupBackground != null)
			if(Background==null || Background.Size!=this.Size)
				if(!this.DesignMode)
					this.DrawLayout();
		if(Background!=null)
			e.Graphics.DrawImageUnscaled(Background, 0, 0);

		if(!string.IsNullOrEmpty(Text))
		{
			AlteTor.PanelSettings uiSettings = AppContext.GetInstance().FormHeaderStyle;
			using(Font textFont = new Font(uiSettings.FontName, uiSettings.FontSize, uiSettings.FontStyle))
			using(StringFormat sfmt = new StringFormat())
			using(SolidBrush brush = new SolidBrush(m_clrCaptionText))
			{
				e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
				// The caption box is inset by the header padding and ends before the close button.
				// For example, padding 4 and a close button at Left 174 give x 4, y 4 and width
				// 166. Text that does not fit is cut with an ellipsis on one line, and & is drawn
				// literally.
				Rectangle rc = new Rectangle(ClientRectangle.X + AppContext.GetInstance().HeaderPadding, ClientRectangle.Y + AppContext.GetInstance().HeaderPadding, CloseButton.Left - 2 * AppContext.GetInstance().HeaderPadding, this.ClientRectangle.Height - 2 * AppContext.GetInstance().HeaderPadding );
				sfmt.Trimming = StringTrimming.EllipsisCharacter;
				sfmt.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
				sfmt.FormatFlags = StringFormatFlags.NoWrap;
				e.Graphics.DrawString(Text, textFont, brush, rc, sfmt);
			}
		}
	}

	/// <summary>
	/// Builds a nine-slice bitmap of the form's size from the popup image. The four quarters become
	/// the corners, one-pixel strips at the middle column and row are stretched along the edges,
	/// and the single centre pixel fills the interior.
	/// </summary>
	private void DrawLayout()
	{
		Image imgBackGnd = AppContext.GetInstance().PopupBackground;
		if(imgBackGnd == null) 
			return;
		Image img = new Bitmap(Width, Height);
		// Half the source size, rounded; a 20 × 20 image gives 10 × 10 corners. For a 200 × 100
		// form, the right pieces start at x 191 (Width − iW + 1) and the top strip is stretched to
		// width 181, spanning x 10 to 190.
		int iW = (int)System.Math.Round(imgBackGnd.Width/2.0f);
		int iH = (int)System.Math.Round(imgBackGnd.Height/2.0f);

		using(Graphics g = Graphics.FromImage(img))
		{
			g.DrawImage(imgBackGnd, 0, 0, new Rectangle(0, 0, iW, iH), GraphicsUnit.Pixel);
			g.DrawImage(imgBackGnd, Width-iW+1, 0, new Rectangle(iW, 0, iW, iH), GraphicsUnit.Pixel);
			g.DrawImage(imgBackGnd, 0, Height-iH+1, new Rectangle(0, iH, iW, iH), GraphicsUnit.Pixel);
			// The bottom-right corner takes what remains of the source, so an odd size is fully
			// covered. A 21-pixel width gives iW 10, because Math.Round rounds 10.5 to even, and
			// leaves an 11-pixel corner.
			g.DrawImage(imgBackGnd, Width-iW+1, Height-iH+1, new Rectangle(iW, iH, imgBackGnd.Width-iW, imgBackGnd.Height-iH), GraphicsUnit.Pixel);
			g.DrawImage(imgBackGnd,new Rectangle(iW,0,Width-iW*2+1,iH),new Rectangle( iW,0,1,iH),GraphicsUnit.Pixel);
			g.DrawImage(imgBackGnd,new Rectangle(0,iH,iW,Height-iH*2+1),new Rectangle(0,iH,iW,1),GraphicsUnit.Pixel);
			g.DrawImage(imgBackGnd,new Rectangle(Width-iW+1,iH,iW,Height-iH*2+1),new Rectangle(iW,iH,iW,1),GraphicsUnit.Pixel);
			g.DrawImage(imgBackGnd,new Rectangle(iW,Height-iH+1,Width-iW*2+1,iH),new Rectangle(iW,iH,1,iH),GraphicsUnit.Pixel);
			g.DrawImage(imgBackGnd, new Rectangle(iW,iH, Width-iW*2+1,Height-iH*2+1), new Rectangle(iW,iH,1,1), GraphicsUnit.Pixel);
		}

		// The previous bitmap is released only after the new one has been fully drawn, and is then
		// replaced.
		if(Background!=null)
		{
			Background.Dispose();
			Background = null;
		}
		Background = img;
	}
	
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BorderlessForm));
		this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
		this.CloseButton = new ActionButton();
		this.SuspendLayout();
		// 
		// CloseButton
		// 
		resources.ApplyResources(this.CloseButton, "m_btnclose");
		this.CloseButton.SetCheckable(false);
		this.CloseButton.SetChecked(false);
		this.CloseButton.SetTextColor(System.Drawing.Color.Black);
		this.CloseButton.SetSkinName("close");
		this.CloseButton.SetFlat(false);
		this.CloseButton.Name = "m_btnclose";
		this.CloseButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.CloseButton.SetPadding(4);
		this.ToolTips.SetToolTip(this.CloseButton, resources.GetString("m_btnclose.ToolTip"));
		this.CloseButton.SetAutoRepeat(false);
		this.CloseButton.SetHighlighted(false);
		this.CloseButton.Click += new System.EventHandler(this.EventClickControlButton);
		// 
		// BorderlessForm
		// 
		resources.ApplyResources(this, "$this");
		this.Controls.Add(this.CloseButton);
		this.DoubleBuffered = true;
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.Name = "Form";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.ToolTips.SetToolTip(this, resources.GetString("$this.ToolTip"));
		this.Activated += new System.EventHandler(this.EventFormActivated);
		this.Deactivate += new System.EventHandler(this.EventFormDeactivated);
		this.Load += new System.EventHandler(this.EventFormLoad);
		this.Resize += new System.EventHandler(this.EventFormResize);
		this.ResumeLayout(false);
	}

	#region EVENTS
	private void EventFormResize(object sender, System.EventArgs e)
	{
		// Keeps the close button 6 px from the right edge and 3 px from the top after every size
		// change. OnPaint and the activation handlers size the caption box from its Left.
		CloseButton.Left = this.Width - CloseButton.Width - 6;
		CloseButton.Top = 3;
		// The shared context reapplies the window shape on every resize, as RefreshTheme also
		// does.
		AppContext.GetInstance().ApplyFormShape(this);
	}
	private void EventFormLoad (object sender, System.EventArgs e)
	{
		RefreshTheme();
	}
	/// <summary>
	/// Walks nested panels depth-first. Each list, text box, combo box, numeric box or date picker
	/// gets the same colours and one shared Font instance; other controls are left unchanged.
	/// </summary>
	private void ChangeGroupBackColor(Control cont, Color back, Color fore, Font ftnew)
	{
		foreach(Control thisControl in cont.Controls)
		{
			if( (thisControl is CaptionPanel) || (thisControl is Panel) )
			{
				ChangeGroupBackColor(thisControl, back, fore, ftnew);
			}
			else if( (thisControl is ListView) || (thisControl is CustomListView) ||
				(thisControl is TextBox) || (thisControl is ComboBox) ||
				(thisControl is NumericUpDown) || (thisControl is DateTimePicker)
				) 
			{							
				thisControl.BackColor = back;
				thisControl.ForeColor = fore;
				thisControl.Font = ftnew;
			}
		}
	}
	/// <summary>
	/// Recurses through panels the same way and sets only the bar colour on each ParameterSlider
	/// found.
	/// </summary>
	private void ChangeGroupBarColor(Control cont, Color BarColor, float BarWidth)
	{
		foreach(Control thisControl in cont.Controls)
		{
			if( (thisControl is CaptionPanel) || (thisControl is Panel) )
			{
				ChangeGroupBarColor(thisControl, BarColor, BarWidth);
			}
			else 
			{
				ParameterSlider slider = thisControl as ParameterSlider;
				if(slider!= null)
				{
					slider.SetBarColor(BarColor);
				}
			}
		}
	}
	/// <summary>
	/// Caption panels refresh their image before their children are visited. Button fonts change
	/// only when the scheme names a font. ReloadSkin runs for every ActionButton either way.
	/// </summary>
	private void ChangeGroupState(Control cont)
	{
		foreach(Control thisControl in cont.Controls)
		{
			CaptionPanel captionPanel = thisControl as CaptionPanel;
			bool isPanel = captionPanel != null;
			if(isPanel || (thisControl is Panel) )
			{
				if(isPanel)
					captionPanel.RefreshImage();
				ChangeGroupState(thisControl);
			}
			else
			{
				ActionButton btn = thisControl as ActionButton;
				if(btn != null)
				{
					// Flat buttons take the group-button style, including text alignment. Other
					// buttons take the common-button style, which sets no alignment. Each styled
					// button gets its own new Font.
					if(btn.IsFlat() == true)
					{
						if(!string.IsNullOrEmpty(m_appContext.CurrentSkin.GroupButton.FontName))
						{
							Font font = new Font(m_appContext.CurrentSkin.GroupButton.FontName, m_appContext.CurrentSkin.GroupButton.FontSize, m_appContext.CurrentSkin.GroupButton.FontStyle);
							btn.Font = font;
							btn.ForeColor = Color.FromArgb(m_appContext.CurrentSkin.GroupButton.ForeColor);
							btn.SetTextColor(Color.FromArgb(m_appContext.CurrentSkin.GroupButton.ForeColorChecked));
							btn.SetTextAlignment(m_appContext.CurrentSkin.GroupButton.TextAllign);
						}
					}
					else
					{
						if(!string.IsNullOrEmpty(m_appContext.CurrentSkin.CommonButton.FontName))
						{
							Font font = new Font(m_appContext.CurrentSkin.CommonButton.FontName, m_appContext.CurrentSkin.CommonButton.FontSize, m_appContext.CurrentSkin.CommonButton.FontStyle);
							btn.Font = font;
							btn.ForeColor = Color.FromArgb(m_appContext.CurrentSkin.CommonButton.ForeColor);
							btn.SetTextColor(Color.FromArgb(m_appContext.CurrentSkin.CommonButton.ForeColorChecked));
						}
					}
					btn.ReloadSkin();
				}
				else
				{
					ParameterSlider slider = thisControl as ParameterSlider;
					if(slider!=null)
					{
						slider.ReloadSkin();
					}
					else
					{
						SoundPresetPanel presetPanel = thisControl as SoundPresetPanel;
						if(presetPanel!=null)
						{
							presetPanel.ChangeColor();
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Order matters. The background bitmap and window shape are built first, and the form's font
	/// and colours are set before the child passes. The final Refresh repaints everything with the
	/// new bitmap.
	/// </summary>
	internal void RefreshTheme()
	{
		this.DrawLayout();
		AppContext.GetInstance().ApplyFormShape(this);
		
		AlteTor.PanelSettings uiSkin = AppContext.GetInstance().FormStyle;
		this.ForeColor = Color.FromArgb(uiSkin.ForeColor);
		this.Font = new Font(uiSkin.FontName, uiSkin.FontSize, uiSkin.FontStyle);

		// Lists and inputs are restyled only when the scheme names a list font. Their background
		// comes from the list style, but their text colour comes from the playlist item style.
		if(!string.IsNullOrEmpty(AppContext.GetInstance().CurrentSkin.CommonListView.FontName))
			ChangeGroupBackColor(this, 
				Color.FromArgb(AppContext.GetInstance().CurrentSkin.CommonListView.BackColor), 
				Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItem.ForeColor), 
				new Font(AppContext.GetInstance().CurrentSkin.CommonListView.FontName, AppContext.GetInstance().CurrentSkin.CommonListView.FontSize, AppContext.GetInstance().CurrentSkin.CommonListView.FontStyle));
		// A zero progress-bar width leaves every slider's bar colour as it is.
		if(AppContext.GetInstance().CurrentSkin.CommonBarProgressWidth != 0)
			ChangeGroupBarColor(this, 
				Color.FromArgb(AppContext.GetInstance().CurrentSkin.CommonBarProgressColor), 
				AppContext.GetInstance().CurrentSkin.CommonBarProgressWidth);

		// AlteTor.PlaylistForm keeps its own opacity. Every other form takes the scheme opacity.
		if( !(this is AlteTor.PlaylistForm) )
			this.Opacity = m_appContext.DefaultOpacity;
		this.ChangeGroupState(this);
		this.Refresh();
	}

	private void EventClickControlButton(object sender, System.EventArgs e)
	{
		Close();
	}
	private void EventFormActivated(object sender, System.EventArgs e)
	{
		m_clrCaptionText = Color.FromArgb(255, Color.FromArgb(AppContext.GetInstance().FormHeaderStyle.ForeColor));
		// Only the caption strip, as tall as the close button, is invalidated, so the rest of the
		// window is not redrawn when focus changes.
		this.Invalidate(new Rectangle(ClientRectangle.X + AppContext.GetInstance().HeaderPadding, ClientRectangle.Y + AppContext.GetInstance().HeaderPadding, CloseButton.Left - 2 * AppContext.GetInstance().HeaderPadding, CloseButton.Height));
	}

	private void EventFormDeactivated(object sender, System.EventArgs e)
	{
		// Same strip as on activation, redrawn in the inactive header colour.
		m_clrCaptionText = Color.FromArgb(255, Color.FromArgb(AppContext.GetInstance().InactiveHeaderColor));
		this.Invalidate(new Rectangle(ClientRectangle.X + AppContext.GetInstance().HeaderPadding, ClientRectangle.Y + AppContext.GetInstance().HeaderPadding, CloseButton.Left - 2 * AppContext.GetInstance().HeaderPadding, CloseButton.Height));
	}
	#endregion
	#region PROPERTIES
	public override string Text
	{
		get
		{
			return base.Text;
		}
		set
		{
			base.Text = value;
			// Refresh repaints synchronously, so the new caption appears at once rather than on a
			// later paint.
			Refresh();
		}
	}
	#endregion
}
