/*
 * Paints a DataGridView button cell in one of two looks, an XP style and a Vs style, with both
 * entry points taking a ButtonStatu that selects the normal, selected or pressed variant. PaintXP
 * and PaintVs each first fill the whole cell with the grid's default back colour, then call one
 * state-specific method that layers fills and lines in a fixed order, so later strokes overwrite
 * earlier ones on shared rows. Colours come from static members such as clrBackground1 and
 * ColorTable, and helpers such as DrawBorder and RoundRectangle, reached through the Render base.
 * The XP path draws text as a separate final step; each Vs method draws its own text last.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
	/// <summary>
	/// 表格按钮单元格的绘制类。
	/// </summary>
	internal class DwDataGridViewButtonRenderer:Render
	{
		#region 私有方法

		/// <summary>
		/// Clears the cell to the grid's default back colour before any button layer; does nothing
		/// when the cell is not attached to a grid.
		/// </summary>
		private static void DrawBackground( DataGridViewButtonCell button, Graphics g, Rectangle cellBounds)
		{
			DataGridView dg = button.DataGridView;
			if ( dg == null )
				return;

			using ( Brush backbrush = new SolidBrush( dg.DefaultCellStyle.BackColor ) ) 
			{
				g.FillRectangle(backbrush, cellBounds);
			}
		}

		/// <summary>
		/// Insets the button frame inside the cell: 1 px on the left and top, 2 px on the right and
		/// bottom. For cellBounds (0,0,100,24) the result is (1,1,97,21), giving Right 98 and
		/// Bottom 22. Every XP method derives its line coordinates from this rectangle.
		/// </summary>
		private static Rectangle GetBorderRectangle(Rectangle cellBounds) 
		{
			return new Rectangle( 
				cellBounds.X + 1, 
				cellBounds.Y + 1, 
				cellBounds.Width - 3, 
				cellBounds.Height - 3 );
		}

		/// <summary>
		/// Builds the XP normal face in layers: outer shadow around the cell, vertical gradient
		/// body, border, three bottom shadow lines, two right shadow lines and three white top
		/// lines. The selected and hover variants call this first and then repaint some of these
		/// rows, so changing coordinates here changes what they overwrite.
		/// </summary>
		private static void DrawXpNormalButton(DataGridViewButtonCell button, Graphics g, Rectangle cellBounds) 
		{
			Rectangle r = GetBorderRectangle(cellBounds);
			DrawOuterShadow(g, cellBounds);
			// The body starts one pixel inside the border; with r = (1,1,97,21) it is (2,2,96,20).
			Rectangle back = new Rectangle(r.X + 1, r.Y + 1, r.Width - 1, r.Height - 1);
			LinearGradientBrush b = new LinearGradientBrush(back, clrBackground1, clrBackground2,
				LinearGradientMode.Vertical);
			// Blend with factors {0, 0.08, 1} at positions {0, 0.32, 1}: the colour stays close to
			// clrBackground1 down to 32% of the height (only 8% of the way to clrBackground2),
			// then moves to clrBackground2 over the remaining 68%.
			float[] f1 = new float[3];
			f1[1] = 0.08f;
			f1[2] = 1.0f;
			float[] f2 = new float[3];
			f2[1] = 0.32f;
			f2[2] = 1.0f;
			Blend bl = new Blend();
			bl.Factors = f1;
			bl.Positions = f2;
			b.Blend = bl;
			g.FillRectangle(b, back);
			b.Dispose();
			DrawBorder(g, r);
			// 画按钮内阴影
			Pen pShadowBottom1 = new Pen(clrInnerShadowBottom1); // 下边第1根线
			Pen pShadowBottom2 = new Pen(clrInnerShadowBottom2); // 下边第2根线
			Pen pShadowBottom3 = new Pen(clrInnerShadowBottom3); // 下边第3根线
			// Three shadow rows at Bottom-3, Bottom-2 and Bottom-1; the last is inset one pixel
			// further at each end than the other two.
			g.DrawLine(pShadowBottom1, 
				r.Left + 1, 
				r.Bottom - 3, 
				r.Right - 1, 
				r.Bottom - 3);
			g.DrawLine(pShadowBottom2, 
				r.Left + 1, 
				r.Bottom - 2, 
				r.Right - 1,
				r.Bottom - 2);
			g.DrawLine(pShadowBottom3, 
				r.Left + 2, 
				r.Bottom - 1,
				r.Right - 2,
				r.Bottom - 1);
			pShadowBottom1.Dispose();
			pShadowBottom2.Dispose();
			pShadowBottom3.Dispose();
			// 画按钮右侧阴影
			Point ptBegin1 = new Point(r.Right - 2, r.Top + 1); 
			Point ptEnd1 = new Point(r.Right - 2, r.Bottom - 1); 
			Point ptBegin2 = new Point(r.Right - 1, r.Top + 2);
			Point ptEnd2 = new Point(r.Right - 1, r.Bottom - 2); 
			// Two vertical lines at Right-2 and Right-1, each with its own top-to-bottom gradient
			// defined by its own start and end points, so the colour runs exactly along the line's
			// length.
			LinearGradientBrush InnerShadowRight1 = new LinearGradientBrush(ptBegin1, ptEnd1, 
				clrInnerShadowRight1a, clrInnerShadowRight1b);
			Pen pRight1 = new Pen(InnerShadowRight1);
			LinearGradientBrush InnerShadowRight2 = new LinearGradientBrush(ptBegin2, ptEnd2, 
				clrInnerShadowRight2a, clrInnerShadowRight2b);
			Pen pRight2 = new Pen(InnerShadowRight2);
			g.DrawLine(pRight1, ptBegin1, ptEnd1);
			g.DrawLine(pRight2, ptBegin2, ptEnd2);
			pRight1.Dispose();
			pRight2.Dispose();
			InnerShadowRight1.Dispose();
			InnerShadowRight2.Dispose();
			// 画按钮内阴影上侧白线
			Pen pWhiteBottom = new Pen(Color.White); 
			// White rows at Top+1, Top+2 and Top+3; the first is inset one pixel more at each end.
			g.DrawLine(pWhiteBottom,
				r.Left + 2, 
				r.Top + 1,
				r.Right - 2,
				r.Top + 1);
			g.DrawLine(pWhiteBottom,
				r.Left + 1, 
				r.Top + 2, 
				r.Right - 1,
				r.Top + 2);
			g.DrawLine(pWhiteBottom,
				r.Left + 1,
				r.Top + 3,
				r.Right - 1,
				r.Top + 3);
			pWhiteBottom.Dispose();
		}

		/// <summary>
		/// Draws the normal face, then repaints its top rows (Top+1, Top+2), bottom rows (Bottom-2,
		/// Bottom-1) and both side edges in the selected colours. With r = (1,1,97,21) the side
		/// strips cover rows 4 to 19 and the bottom lines rows 20 and 21, so the layers meet
		/// without gaps.
		/// </summary>
		static public void DrawXpDefaultButton(DataGridViewButtonCell button, Graphics g, Rectangle cellBounds) 
		{
			DrawXpNormalButton(button, g, cellBounds);

			Rectangle r = GetBorderRectangle(cellBounds);

			// 画按钮外上侧高亮边线
			Pen pLight1 = new Pen(Color.FromArgb(206, 231, 255));
			Pen pLight2 = new Pen(Color.FromArgb(188, 212, 246));
			g.DrawLine(pLight1, 
				r.Left + 2, 
				r.Top + 1, 
				r.Right - 2, 
				r.Top + 1);
			g.DrawLine(pLight2, 
				r.Left + 1,
				r.Top + 2, 
				r.Right - 1, 
				r.Top + 2);
			pLight1.Dispose();
			pLight2.Dispose();

			// 画按钮外下侧高亮边线
			Pen pDark1 = new Pen(Color.FromArgb(137, 173, 228));
			Pen pDark2 = new Pen(Color.FromArgb(105, 130, 238));
			g.DrawLine(pDark1, 
				r.Left + 1, 
				r.Bottom - 2, 
				r.Right - 1,
				r.Bottom - 2);
			g.DrawLine(pDark2, 
				r.Left + 2, 
				r.Bottom - 1,
				r.Right - 2,
				r.Bottom - 1);
			pDark1.Dispose();
			pDark2.Dispose();

			//画按钮两边阴影
			// 开发者要尤其注意：
			// 1.渐变画刷开始颜色以及渐变方式（Horizontal 为水平渐变 ， Vertical为垂直渐变）
			// 2.绘制区域范围。
			Rectangle rect1 = new Rectangle(r.Left + 1, r.Top + 3, 2, r.Height - 5);
			Rectangle rect2 = new Rectangle(r.Right - 2, r.Top + 3, 2, r.Height - 5);
			LinearGradientBrush lBrush1 = new LinearGradientBrush(rect1, 
				Color.FromArgb(186, 211, 245), 
				Color.FromArgb(137, 173, 228),
				LinearGradientMode.Vertical);
			// One brush serves both strips: the gradient is vertical, so its colour depends only
			// on y, and rect2 spans the same rows as rect1. rect2 starts at Right-2 with width 2,
			// covering the columns where the normal face drew its right shadow.
			g.FillRectangle(lBrush1, rect1);
			g.FillRectangle(lBrush1, rect2);
			lBrush1.Dispose();
		}

		/// <summary>
		/// Flat fill in the body area plus a rounded outline at the frame rectangle, with no
		/// shadow, gradient or inner lines. It does not draw text.
		/// </summary>
		static public void DrawXpDisabledButton(DataGridViewButtonCell button, Graphics g, Rectangle cellBounds) 
		{
			// 按钮不可用时绘制
			Rectangle r = GetBorderRectangle(cellBounds);
			Rectangle back = new Rectangle(r.X + 1, r.Y + 1, r.Width - 1, r.Height - 1);
			SolidBrush sb = new SolidBrush(Color.FromArgb(245, 244, 234));
			g.FillRectangle(sb, back);
			sb.Dispose();
			Pen pDisable = new Pen(Color.FromArgb(201, 199, 186));
			DrawRoundedRectangle(g, pDisable, r, Render.sizeBorderPixelIndent);
			pDisable.Dispose();
		}

		//Xp按钮鼠标移上时绘制
		static public void DrawXpHoverButton(DataGridViewButtonCell button, Graphics g, Rectangle cellBounds) 
		{
			// 先绘制XP普通按钮
			DrawXpNormalButton(button, g, cellBounds);
			// The hover look repeats the selected geometry (top rows, bottom rows, two-pixel side
			// strips) over a normal face, using orange tones instead of blue.
			Rectangle r = GetBorderRectangle(cellBounds);

			// 按钮外上侧高亮边线
			Pen p1 = new Pen(Color.FromArgb(255,240,207));
			Pen p2 = new Pen(Color.FromArgb(253,216,137));
			g.DrawLine(p1, 
				r.Left + 2, 
				r.Top + 1,
				r.Right - 2,
				r.Top + 1);
			g.DrawLine(p2, 
				r.Left + 1, 
				r.Top + 2,
				r.Right - 1,
				r.Top + 2);
			p1.Dispose();
			p2.Dispose();

			// 按钮外下侧高亮边线
			Pen p3 = new Pen(Color.FromArgb(248,178,48));
			Pen p4 = new Pen(Color.FromArgb(229,151,0));
			g.DrawLine(p3, 
				r.Left + 1,
				r.Bottom - 2,
				r.Right - 1,
				r.Bottom - 2);
			g.DrawLine(p4, r.Left + 2, r.Bottom - 1,
				r.Right - 2,
				r.Bottom - 1);
			p3.Dispose();
			p4.Dispose();

			// 画按钮两边阴影
			// 开发者要尤其注意：
			// 1.渐变画刷开始颜色以及渐变方式（Horizontal 为水平渐变 ， Vertical为垂直渐变）
			// 2.绘制区域范围。
			Rectangle rect1 = new Rectangle(r.Left + 1, r.Top + 3, 2, r.Height - 5);
			Rectangle rect2 = new Rectangle(r.Right - 2, r.Top + 3, 2, r.Height - 5);
			LinearGradientBrush lBrush1 = new LinearGradientBrush(rect1,
				Color.FromArgb(254, 221, 149),
				Color.FromArgb(249, 180, 53),
				LinearGradientMode.Vertical);
			g.FillRectangle(lBrush1, rect1);
			g.FillRectangle(lBrush1, rect2);
			lBrush1.Dispose();
		}

		//Xp按钮鼠标按下时绘制
		static public void DrawXpPressedButton(DataGridViewButtonCell button, Graphics g, Rectangle cellBounds) 
		{			
			// The pressed face starts from the outer shadow, border and a flat fill rather than
			// the gradient. It then draws two bottom, two top and two left shadow lines, and no
			// right shadow or white rows.
			Rectangle r = GetBorderRectangle(cellBounds);
			// 调用基类Render的方法绘制外层阴影
			DrawOuterShadow(g, cellBounds);
			Rectangle back = new Rectangle(r.X + 1, r.Y + 1, r.Width - 1, r.Height - 1);
			SolidBrush sb = new SolidBrush(Color.FromArgb(226, 225, 218));
			g.FillRectangle(sb, back);
			sb.Dispose();
			// 调用基类的绘制按钮外边框的方法绘制DrawXpPressedButton按下的按钮外边框
			DrawBorder(g, r);
			// 画按钮内阴影
			Pen pShadowBottom1 = new Pen(clrInnerShadowBottomPressed1);
			Pen pShadowBottom2 = new Pen(clrInnerShadowBottomPressed2);
			g.DrawLine(pShadowBottom1, r.Left + 1, r.Bottom - 2, r.Right - 1,
				r.Bottom - 2);
			g.DrawLine(pShadowBottom2, r.Left + 2, r.Bottom - 1,
				r.Right - 2, r.Bottom - 1);
			pShadowBottom1.Dispose();
			pShadowBottom2.Dispose();
			// 上侧阴影
			Pen pTop1 = new Pen(clrInnerShadowTopPressed1);
			Pen pTop2 = new Pen(clrInnerShadowTopPressed2);
			g.DrawLine(pTop1, r.Left + 2, r.Top + 1, r.Right - 2,
				r.Top + 1);
			g.DrawLine(pTop2, r.Left + 1, r.Top + 2, r.Right - 1,
				r.Top + 2);
			pTop1.Dispose();
			pTop2.Dispose();
			// 左侧阴影
			Pen pLeft1 = new Pen(clrInnerShadowLeftPressed1);
			Pen pLeft2 = new Pen(clrInnerShadowLeftPressed2);
			// The left lines at Left+1 and Left+2 run from Top+3 to Bottom-3, stopping short of
			// the top and bottom rows drawn just above.
			g.DrawLine(pLeft1, r.Left + 1, r.Top + 3, r.Left + 1,
				r.Bottom - 3);
			g.DrawLine(pLeft2, r.Left + 2, r.Top + 3, r.Left + 2,
				r.Bottom - 3);
			pLeft1.Dispose();
			pLeft2.Dispose();
		}
		/// <summary>
		/// Draws the cell's Text with the grid's default foreground colour and font, aligned
		/// according to the cell style's Alignment through GetStringFormat. The method reads
		/// button.DataGridView without a null check, so the cell must belong to a grid.
		/// </summary>
		private static void DrawXpText(DwDataGridViewButtonCell button, Graphics g, Rectangle cellBounds)
		{
			SolidBrush sb=null;
			StringFormat sf=null;
			try
			{
				sb  = new SolidBrush(button.DataGridView.DefaultCellStyle.ForeColor);
				sf = GetStringFormat(button.Style.Alignment);
				// With HotkeyPrefix.Show, an ampersand in the text is not drawn and the character
				// after it is underlined.
				sf.HotkeyPrefix = HotkeyPrefix.Show;
				string s = button.Text;
				g.DrawString(s, button.DataGridView.DefaultCellStyle.Font, sb, cellBounds, sf);
			}
			catch(System.Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Both GDI objects are released here whether or not DrawString throws; each is
				// checked for null because either constructor call may fail before assignment.
				if(sb!=null)
				{
					sb.Dispose();
				}
				if(sf!=null)
				{
					sf.Dispose();
				}
			}
		}

		#endregion

		#region 公共方法
		/// <summary>
		/// XP entry point: background, then one face chosen by status, then the text on top, so the
		/// text is never covered by the face layers.
		/// </summary>
		public static void PaintXP(DwDataGridViewButtonCell button, System.Drawing.Graphics g,ButtonStatu status ,System.Drawing.Rectangle cellBounds)
		{
			DrawBackground(button, g,cellBounds); 
			// Only Selected and Pressed have their own faces; every other status value falls to
			// the normal face.
			switch ( status )
			{
				case ButtonStatu.Selected:
					DrawXpDefaultButton(button, g,cellBounds);
					break;
				case ButtonStatu.Pressed:
					DrawXpPressedButton(button, g,cellBounds);
					break;
				default:
					DrawXpNormalButton(button, g,cellBounds);
					break;
			}
			DrawXpText(button,g,cellBounds);
		}
		#endregion

		#region 私有方法
		/// <summary>
		/// Adds a radial glow to the Vs normal button. The brush's centre colour sits at the middle
		/// of the cell's bottom edge and fades to ButtonBgOut towards the ellipse outline. Painting
		/// is limited to the bounding rectangle of boundsPath intersected with the current clip.
		/// </summary>
		private static void DrawVsBackground(DataGridViewButtonCell  button, Graphics g, Rectangle cellBounds, GraphicsPath boundsPath)
		{
			using (GraphicsPath backPath = new GraphicsPath() ) 
			{
				// The ellipse is as wide as the cell and twice as tall, so its centre lies on the
				// cell's bottom edge; for (0,0,100,24) it is (0,0,100,48), with centre (50,24).
				backPath.AddEllipse( new Rectangle( cellBounds.X, cellBounds.Y, cellBounds.Width, cellBounds.Height * 2 ) );
				backPath.CloseFigure();
				using (PathGradientBrush backBrush = new PathGradientBrush(backPath) ) 
				{
					backBrush.WrapMode = WrapMode.Clamp;
					// Width / 2 is integer division before the conversion, so a width of 101 puts
					// the centre at X + 50.
					backBrush.CenterPoint = new PointF( Convert.ToSingle(cellBounds.X + cellBounds.Width / 2) , Convert.ToSingle(cellBounds.Bottom) );
					backBrush.CenterColor = ColorTable.ButtonBgCenter;
					backBrush.SurroundColors = new Color[] { ColorTable.ButtonBgOut };
					Blend blend = new Blend( 3 );
					blend.Factors = new Single[] { 0.0f, 0.8f, 0.0f };
					blend.Positions = new Single[] { 0.0f, 0.3f, 1.0f };   
					// The caller's clip is saved and restored after the fill. SetClip receives the
					// intersection's bounding rectangle, so the clip is rectangular rather than
					// the rounded outline itself.
					Region boundsClip = g.Clip;
					Region clip = new Region( boundsPath );
					clip.Intersect( boundsClip );
					g.SetClip( clip.GetBounds( g ) );
					g.FillPath( backBrush, backPath);
					g.Clip = boundsClip;
				}
			}
		}

		/// <summary>
		/// Layer order: outer fill, radial glow, outer border, inner border, top gloss, then
		/// centred text. The glow comes before the borders so the outlines stay visible over it.
		/// </summary>
		private static void DrawVsNormalButton(DataGridViewButtonCell button, Graphics g, Rectangle cellBounds)
		{
			Rectangle rOut = Rectangle.FromLTRB(
				cellBounds.X,
				cellBounds.Y,
				cellBounds.Right,
				cellBounds.Bottom);
			Rectangle rIn = Rectangle.FromLTRB(
				cellBounds.X + 1,
				cellBounds.Y + 1,
				cellBounds.Right - 2,
				cellBounds.Bottom - 2);
			// The gloss covers the top 36% of the cell, rounded by Convert.ToInt32; for a height
			// of 24, 24 × 0.36 = 8.64 becomes 9, so the gloss spans Y+1 to Y+9.
			Rectangle rGloss = Rectangle.FromLTRB(
				cellBounds.X + 1,
				cellBounds.Y + 1,
				cellBounds.Right - 2,
				cellBounds.Y + Convert.ToInt32(cellBounds.Height * 0.36));
			using ( GraphicsPath pathOut = Render.RoundRectangle(rOut,3)) 
			{
				using ( SolidBrush backOut = new SolidBrush(ColorTable.ButtonBgOut) )
				{
					g.FillPath( backOut, pathOut);
				}
				DrawVsBackground( button,g, cellBounds, pathOut  );
				using ( Pen penBorderOut = new Pen(ColorTable.ButtonBorderOut) ) 
				{
					g.DrawPath( penBorderOut, pathOut);
				}
				using ( GraphicsPath pathIn = Render.RoundRectangle(rIn,3))
				{
					using ( Pen penBorderIn = new Pen(ColorTable.ButtonBorderIn) ) 
					{
						g.DrawPath( penBorderIn, pathIn);
					}
				}
				using ( GraphicsPath pathGloss = Render.RoundRectangle(rGloss,3))
				{
					using ( LinearGradientBrush backGloss = new LinearGradientBrush( rGloss, ColorTable.ButtonGlossyNorth, ColorTable.ButtonGlossySouth, 90)) 
					{
						// An angle of 90 degrees runs the gradient from ButtonGlossyNorth at the
						// top to ButtonGlossySouth at the bottom of rGloss; TileFlipXY mirrors the
						// gradient if the path extends past the brush rectangle.
						backGloss.WrapMode = WrapMode.TileFlipXY;
						g.FillPath ( backGloss,pathGloss);
					}
				}
			}			
			DrawText( button,g, cellBounds);
		}

		/// <summary>
		/// Same geometry as the normal Vs face, but with the selected colour set and without the
		/// radial glow layer.
		/// </summary>
		private static void DrawVsSelectedButton(DataGridViewButtonCell button, Graphics g, Rectangle cellBounds)
		{
			Rectangle rOut = Rectangle.FromLTRB(
				cellBounds.X,
				cellBounds.Y,
				cellBounds.Right,
				cellBounds.Bottom);
			Rectangle rIn = Rectangle.FromLTRB(
				cellBounds.X + 1,
				cellBounds.Y + 1,
				cellBounds.Right - 2,
				cellBounds.Bottom - 2);
			Rectangle rGloss = Rectangle.FromLTRB(
				cellBounds.X + 1,
				cellBounds.Y + 1,
				cellBounds.Right - 2,
				cellBounds.Y + Convert.ToInt32(cellBounds.Height * 0.36));
			using ( GraphicsPath pathOut = Render.RoundRectangle(rOut,3)) 
			{
				using ( SolidBrush backOut = new SolidBrush(ColorTable.ButtonSelectedBgOut) )
				{
					g.FillPath( backOut, pathOut);
				}
				using ( Pen penBorderOut = new Pen(ColorTable.ButtonSelectedBorderOut) ) 
				{
					g.DrawPath( penBorderOut, pathOut);
				}
				using ( GraphicsPath pathIn = Render.RoundRectangle(rIn,3))
				{
					using ( Pen penBorderIn = new Pen(ColorTable.ButtonSelectedBorderIn) ) 
					{
						g.DrawPath( penBorderIn, pathIn);
					}
				}
				using ( GraphicsPath pathGloss = Render.RoundRectangle(rGloss,3))
				{
					using ( LinearGradientBrush backGloss = new LinearGradientBrush( rGloss, ColorTable.ButtonSelectedGlossyNorth, ColorTable.ButtonSelectedGlossySouth, 90)) 
					{
						backGloss.WrapMode = WrapMode.TileFlipXY;
						g.FillPath ( backGloss,pathGloss);
					}
				}
			}			
			DrawText( button,g, cellBounds);
		}

		/// <summary>
		/// Same geometry as the selected face with the pressed colours; DrawVsPressedShadow is
		/// applied after the gloss and before the text so the shadow sits over the face but under
		/// the label.
		/// </summary>
		private static void DrawVsPressedButton(DataGridViewButtonCell button, Graphics g, Rectangle cellBounds)
		{
			Rectangle rOut = Rectangle.FromLTRB(
				cellBounds.X,
				cellBounds.Y,
				cellBounds.Right,
				cellBounds.Bottom);
			Rectangle rIn = Rectangle.FromLTRB(
				cellBounds.X + 1,
				cellBounds.Y + 1,
				cellBounds.Right - 2,
				cellBounds.Bottom - 2);
			Rectangle rGloss = Rectangle.FromLTRB(
				cellBounds.X + 1,
				cellBounds.Y + 1,
				cellBounds.Right - 2,
				cellBounds.Y + Convert.ToInt32(cellBounds.Height * 0.36));
			using ( GraphicsPath pathOut = Render.RoundRectangle(rOut,3)) 
			{
				using ( SolidBrush backOut = new SolidBrush(ColorTable.ButtonPressedBgOut) )
				{
					g.FillPath( backOut, pathOut);
				}
				using ( Pen penBorderOut = new Pen(ColorTable.ButtonPressedBorderOut) ) 
				{
					g.DrawPath( penBorderOut, pathOut);
				}
				using ( GraphicsPath pathIn = Render.RoundRectangle(rIn,3))
				{
					using ( Pen penBorderIn = new Pen(ColorTable.ButtonPressedBorderIn) ) 
					{
						g.DrawPath( penBorderIn, pathIn);
					}
				}
				using ( GraphicsPath pathGloss = Render.RoundRectangle(rGloss,3))
				{
					using ( LinearGradientBrush backGloss = new LinearGradientBrush( rGloss, ColorTable.ButtonPressedGlossyNorth, ColorTable.ButtonPressedGlossySouth, 90)) 
					{
						backGloss.WrapMode = WrapMode.TileFlipXY;
						g.FillPath ( backGloss,pathGloss);
					}
				}
			}	
			Render.DrawVsPressedShadow(g, rOut);
			DrawText( button,g, cellBounds);
		}

		/// <summary>
		/// Draws the cell's Value as text, or an empty string when Value is null. The text is
		/// centred both ways regardless of the cell's alignment setting, unlike the XP path.
		/// </summary>
		private static void DrawText(DataGridViewButtonCell button, Graphics g, Rectangle cellBounds)
		{
			using ( Brush textBrush = new SolidBrush( ColorTable.Text ) )
			{
				string text = "";
				if (button.Value != null)
				{
					text = button.Value.ToString();
				}
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center; 
				// The cell style's font is used when set; otherwise the grid's default font, which
				// requires the cell to be in a grid.
				g.DrawString(text, button.Style.Font ?? button.DataGridView.DefaultCellStyle.Font, textBrush, cellBounds, sf );
			}
		}

		#endregion

		#region 公共方法
		/// <summary>
		/// Vs entry point: background, then one face chosen by status. There is no separate text
		/// step because each Vs face method draws the text itself.
		/// </summary>
		public static void PaintVs(DataGridViewButtonCell button, Graphics g,ButtonStatu statu, Rectangle cellBounds)
		{
			DrawBackground( button,g, cellBounds);
			switch (statu)
			{
				case ButtonStatu.Selected:
					DrawVsSelectedButton(button,g,cellBounds);
					break;
				case ButtonStatu.Pressed:
					DrawVsPressedButton(button,g,cellBounds);
					break;
				default:
					DrawVsNormalButton(button,g,cellBounds);
					break;
			}
		}
		#endregion

		/// <summary>
		/// Maps the vertical part of the alignment (Top, Middle, Bottom) to LineAlignment Near,
		/// Center or Far, and the horizontal part (Left, Center, Right) to Alignment Near, Center
		/// or Far. A new StringFormat is returned each call, which the caller must dispose, as
		/// DrawXpText does.
		/// </summary>
		public static StringFormat GetStringFormat(System.Windows.Forms.DataGridViewContentAlignment contentAlignment) 
		{
			StringFormat sf = new StringFormat();
			switch (contentAlignment) 
			{
				case DataGridViewContentAlignment.MiddleCenter:
					sf.LineAlignment = System.Drawing.StringAlignment.Center;
					sf.Alignment = StringAlignment.Center;
					break;
				case DataGridViewContentAlignment.MiddleLeft:
					sf.LineAlignment	= System.Drawing.StringAlignment.Center;
					sf.Alignment	= StringAlignment.Near;
					break;
				case DataGridViewContentAlignment.MiddleRight:
					sf.LineAlignment	= System.Drawing.StringAlignment.Center;;
					sf.Alignment	= StringAlignment.Far;
					break;
				case DataGridViewContentAlignment.TopCenter:
					sf.LineAlignment	= System.Drawing.StringAlignment.Near;
					sf.Alignment	= StringAlignment.Center;
					break;
				case DataGridViewContentAlignment.TopLeft:
					sf.LineAlignment = System.Drawing.StringAlignment.Near;
					sf.Alignment = StringAlignment.Near;
					break;
				case DataGridViewContentAlignment.TopRight:
					sf.LineAlignment = System.Drawing.StringAlignment.Near;;
					sf.Alignment = StringAlignment.Far;
					break;
				case DataGridViewContentAlignment.BottomCenter:
					sf.LineAlignment = System.Drawing.StringAlignment.Far;
					sf.Alignment = StringAlignment.Center;
					break;
				case DataGridViewContentAlignment.BottomLeft:
					sf.LineAlignment = System.Drawing.StringAlignment.Far;
					sf.Alignment = StringAlignment.Near;
					break;
				case DataGridViewContentAlignment.BottomRight:
					sf.LineAlignment = System.Drawing.StringAlignment.Far;
					sf.Alignment = StringAlignment.Far;
					break;
				// Any value outside the nine named cases, such as NotSet, centres the text both
				// ways.
				default:
					sf.LineAlignment = System.Drawing.StringAlignment.Center;;
					sf.Alignment = StringAlignment.Center;
					break;
			}
			return sf;
		}
	}
}
