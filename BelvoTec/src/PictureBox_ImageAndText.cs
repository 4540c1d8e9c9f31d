/*
 * Paints a picture with bold text beside it on a plain background, or a centred dash when the
 * control is disabled or either part is missing. Set stores the pair and asks for a repaint only
 * when either one changed. OnPaint places the image at the margins and the text to its right
 * within the control's width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace BelvoTec
	{
	public class PictureBox_ImageAndText : PictureBox
		{
		public Image _Image;
		public string _Text;
		public Font _Font = new Font( "Microsoft Sans Serif" , 14.25F , FontStyle.Bold );
		public Color _BackColor = Color.FromKnownColor(KnownColor.Control);
			
		private const int _MarginWidth = 4;
		private const int _MarginHeight = 4;

		public PictureBox_ImageAndText() : base()
			{
			}

		/// <summary>
		/// Image is compared by reference and text by value, so passing the same pair again causes
		/// no repaint.
		/// </summary>
		public void Set( Image image , string text )
			{
			if ( _Image != image || _Text != text )
				{
				_Image = image;
				_Text = text;
				Invalidate();
				}
			}

		protected override void OnPaint(PaintEventArgs e)
			{
			// Painting is clipped to ClipRectangle; the dash is centred in the whole control, so a
			// partial repaint redraws the part of it that lies in that rectangle.
			using( SolidBrush backBrush = new SolidBrush(_BackColor) ) e.Graphics.FillRectangle( backBrush , e.ClipRectangle );

			if ( this.Enabled && _Image != null && _Text != null )
				{
				RectangleF imageRect = new RectangleF( _MarginWidth , _MarginHeight , _Image.Width , _Image.Height );
				e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
				e.Graphics.DrawImage( _Image , imageRect );

				string text = _Text;
				// The text box keeps a margin at the control's right edge and matches the image's
				// height, so the text is centred vertically against the image.
				RectangleF textRect = new RectangleF( imageRect.Right + _MarginWidth*2 , imageRect.Y , this.Width - imageRect.Right - _MarginWidth*3 , imageRect.Height );

				using( StringFormat stringFormat = new StringFormat() )
					{
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Center;
					e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
					e.Graphics.DrawString( text , _Font , Brushes.DarkSlateGray , textRect , stringFormat );
					}
				}
			else
				{
				using(StringFormat stringFormat = new StringFormat())
					{
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
					e.Graphics.DrawString( "-" , _Font , Brushes.DarkSlateGray , this.ClientRectangle , stringFormat );
					}
				}
			}
		}
	}
