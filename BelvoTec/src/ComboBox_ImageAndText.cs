/*
 * Shows each drop-down entry as a picture followed by bold text, and each entry also carries a
 * number the caller reads back by index. AddItem wraps the three parts in a private struct stored
 * in Items. The measure and draw overrides cast Items entries back to that struct to size and
 * paint them with the shared font, background colour and margins.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace BelvoTec
	{
	public class ComboBox_ImageAndText : ComboBox
		{
		public Font _Font = new Font( "Microsoft Sans Serif" , 14.25F , FontStyle.Bold );
		public Color _BackColor = Color.FromKnownColor(KnownColor.Control);

		/// <summary>
		/// Private, so AddItem is the only way to build entries; an object added straight to Items
		/// makes the casts below throw.
		/// </summary>
		private struct TextAndImageStruct
			{
			public Image _Image;
			public string _Text;
			public UInt32 _Value;

			public TextAndImageStruct( Image image , string text , UInt32 value )
				{
				_Image = image;
				_Text = text;
				_Value = value;
				}
			}
			
		private const int _MarginWidth = 4;
		private const int _MarginHeight = 4;

		public ComboBox_ImageAndText() : base()
			{
			}

		public void Reset()
			{
			this.Items.Clear();
			}

		public void AddItem( Image image , string text , UInt32 value )
			{
			this.Items.Add( new TextAndImageStruct( image , text , value ) );
			}

		/// <summary>
		/// Returns 0 for an index outside the list, such as -1 with nothing selected, so a stored
		/// value of 0 can't be told apart from no item.
		/// </summary>
		public UInt32 GetReferenceValue( int index )
			{
			UInt32 value = 0;
			if ( index >= 0 && index < this.Items.Count )
				value = ((TextAndImageStruct)this.Items[index])._Value;
			return value;
			}

		/// <summary>
		/// Runs only in OwnerDrawVariable mode and needs a non-null image. A 32x32 image with text
		/// measured at 60x22 gives height 8+32+2=42 and width 16+32+60=108.
		/// </summary>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
			{
			if ( e.Index >= 0 && e.Index < this.Items.Count )
				{
				TextAndImageStruct textAndImage = (TextAndImageStruct)this.Items[e.Index];
				SizeF textSize = e.Graphics.MeasureString( textAndImage._Text , this._Font );
				e.ItemHeight = (_MarginHeight*2) + (int)Math.Max( textAndImage._Image.Height , textSize.Height ) + 2;
				e.ItemWidth = _MarginWidth*4 + textAndImage._Image.Width + (int)textSize.Width;
				}
			}

		protected override void OnDrawItem(DrawItemEventArgs e)
			{
			using( SolidBrush backBrush = new SolidBrush(_BackColor) ) e.Graphics.FillRectangle( backBrush , e.Bounds );

			if ( e.Index >= 0 && e.Index < this.Items.Count )
				{
				TextAndImageStruct textAndImage = (TextAndImageStruct)this.Items[e.Index];
				RectangleF imageRect = new RectangleF( e.Bounds.X + _MarginWidth , e.Bounds.Y + _MarginHeight , textAndImage._Image.Width , textAndImage._Image.Height );
				e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
				e.Graphics.DrawImage( textAndImage._Image , imageRect );

				string text = textAndImage._Text;
				// With bounds at X=0 and 200 wide, the image ends at 36, so text starts at 44 and
				// is 200-36-12=152 wide.
				RectangleF textRect = new RectangleF( imageRect.Right + _MarginWidth*2 , imageRect.Y , e.Bounds.Width - imageRect.Right - _MarginWidth*3 , imageRect.Height );

				using( StringFormat stringFormat = new StringFormat() )
					{
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Center;
					e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
					e.Graphics.DrawString( text , _Font , Brushes.DarkSlateGray , textRect , stringFormat );
					}

				// Inset by 3 and shrunk by 7 so the 3-pixel frame stays inside the item bounds.
				if ( (e.State & DrawItemState.Selected) == DrawItemState.Selected )
					{
					using( Pen highlightPen = new Pen(Color.FromKnownColor(KnownColor.Highlight),3.0F) ) e.Graphics.DrawRectangle( highlightPen , e.Bounds.Left+3 , e.Bounds.Top+3 , e.Bounds.Width-7 , e.Bounds.Height-7 );
					}

				return;
				}

			// An index outside the list, such as -1, shows a centred dash.
			using(StringFormat stringFormat = new StringFormat())
				{
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.LineAlignment = StringAlignment.Center;
				e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
				e.Graphics.DrawString( "-" , _Font , Brushes.DarkSlateGray , e.Bounds , stringFormat );
				}
			}
		}
	}
