/*
 * Repaints the live view by clearing it to white and splitting it into two framed areas: a bottom
 * band holding one logo and a top area holding the encoder image. Four lamp images and a signal
 * box are then laid over the encoder image, positioned in that image's own pixel coordinates and
 * scaled by the same zoom. Their appearance comes from the state fields
 * _CouplingSlipFaultLedState, _CableFaultLedState, _ElectronicFaultLedState,
 * _TemperatureFaultLedState and _AlarmSignalState, which this handler only reads. The Dispose
 * override releases the form's components container and then defers to the base class.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BelvoTec
{
    public partial class Allevex_Piq_St_MainForm
        : Form
    {
        /// <summary>
        /// Paint handler that builds the whole picture from scratch on every call, so nothing drawn
        /// survives from one repaint to the next.
        /// </summary>
        private void pictureBox_LiveView_Paint( object sender, PaintEventArgs e )
        {
            // A direct cast, so it throws InvalidCastException if this handler is attached to a
            // control that is not a PictureBox.
            var senderBox = (PictureBox) sender;

            // The white fill covers everything from the previous paint before the frames and
            // images are drawn on top.
            e.Graphics.FillRectangle( Brushes.White, senderBox.DisplayRectangle );

            // The frame image is only measured to work out a zoom factor and is never drawn.
            var TorrobexLogoFrame = Properties.Resources.Allevex_Piq_St_Logo_Frame;
            // Both pens are created anew on each paint and disposed once the last frame outline is
            // drawn.
            var Pen_View_Frame_Border_Dark = new Pen
                (
                ColorTranslator.FromHtml( "#dae4eb" ),
                1
                );
            var Pen_View_Frame_Border_Light = new Pen
                (
                ColorTranslator.FromHtml( "#f7fafb" ),
                1
                );

            // Takes the smaller of the width and height ratios so the frame image would fit both
            // ways, e.g. a 400x600 view with a 200x100 frame image gives min(2.0, 6.0) = 2.0.
            double _zoomFactor = Math.Min( (double) senderBox.DisplayRectangle.Width / TorrobexLogoFrame.Width, (double) senderBox.DisplayRectangle.Height / TorrobexLogoFrame.Height );
            // Every resource access makes a new bitmap, so each one is disposed after its last use.
            TorrobexLogoFrame.Dispose();

            //  Draw TORROBEX box.
            var TorrobexLogo = Properties.Resources.Allevex_Piq_St_Logo_Torrobex;
            // The logo is scaled by the frame-based zoom, e.g. a 150x40 logo at 2.0 becomes
            // 300x80; only the size is used here, and the origin is ignored.
            var _area_torrobex = new Rectangle( 0, 0, (int) ( _zoomFactor * TorrobexLogo.Width ), (int) ( _zoomFactor * TorrobexLogo.Height ) );

            // The band is the logo height plus 5 pixels above and 5 below, anchored to the view's
            // bottom, e.g. height 80 gives a 90-pixel band at Y = 600 - 90 = 510. Width and height
            // are one less because DrawRectangle covers width+1 by height+1 pixels.
            var _area_torrobex_frame = new Rectangle( 0, senderBox.DisplayRectangle.Height - ( 5 + _area_torrobex.Height + 1 + 4 ), senderBox.DisplayRectangle.Width - 1, 5 + _area_torrobex.Height + 1 + 4 - 1 );
            // Five outlines shrinking by one pixel each make a 5-pixel border, with four dark
            // rings and the innermost ring light; Inflate by 0,0 leaves the rectangle unchanged.
            e.Graphics.DrawRectangle( Pen_View_Frame_Border_Dark, Rectangle.Inflate( _area_torrobex_frame, 0, 0 ) );
            e.Graphics.DrawRectangle( Pen_View_Frame_Border_Dark, Rectangle.Inflate( _area_torrobex_frame, -1, -1 ) );
            e.Graphics.DrawRectangle( Pen_View_Frame_Border_Dark, Rectangle.Inflate( _area_torrobex_frame, -2, -2 ) );
            e.Graphics.DrawRectangle( Pen_View_Frame_Border_Dark, Rectangle.Inflate( _area_torrobex_frame, -3, -3 ) );
            e.Graphics.DrawRectangle( Pen_View_Frame_Border_Light, Rectangle.Inflate( _area_torrobex_frame, -4, -4 ) );
            // Centres the logo in the band using integer division, so odd differences lose half a
            // pixel.
            var _area_torrobex_image = new Rectangle( _area_torrobex_frame.X + _area_torrobex_frame.Width / 2 - _area_torrobex.Width / 2, _area_torrobex_frame.Y + _area_torrobex_frame.Height / 2 - _area_torrobex.Height / 2, _area_torrobex.Width, _area_torrobex.Height );
            e.Graphics.DrawImage( TorrobexLogo, _area_torrobex_image );
            TorrobexLogo.Dispose();


            //  Draw ENCODER box.
            var EncoderLogo = Properties.Resources.Allevex_Piq_St_Logo_Encoder;
            // Runs from the top of the view down to 4 pixels below the band's top edge, so the two
            // borders share rows there and this frame, drawn second, paints over them.
            var _area_encoder_frame = new Rectangle( 0, 0, senderBox.DisplayRectangle.Width - 1, _area_torrobex_frame.Y + 4 );
            // Fits the encoder image inside the frame less 10 pixels each way and caps the zoom at
            // 1.0 so it is never enlarged, e.g. a 399x514 frame and a 300x700 image give min(1.0,
            // 1.30, 0.72) = 0.72.
            _zoomFactor = Math.Min( 1.0, Math.Min( (double) ( _area_encoder_frame.Width - 10 ) / EncoderLogo.Width, (double) ( _area_encoder_frame.Height - 10 ) / EncoderLogo.Height ) );
            e.Graphics.DrawRectangle( Pen_View_Frame_Border_Dark, Rectangle.Inflate( _area_encoder_frame, 0, 0 ) );
            e.Graphics.DrawRectangle( Pen_View_Frame_Border_Dark, Rectangle.Inflate( _area_encoder_frame, -1, -1 ) );
            e.Graphics.DrawRectangle( Pen_View_Frame_Border_Dark, Rectangle.Inflate( _area_encoder_frame, -2, -2 ) );
            e.Graphics.DrawRectangle( Pen_View_Frame_Border_Dark, Rectangle.Inflate( _area_encoder_frame, -3, -3 ) );
            e.Graphics.DrawRectangle( Pen_View_Frame_Border_Light, Rectangle.Inflate( _area_encoder_frame, -4, -4 ) );
            // The pens are no longer needed because every frame outline has been drawn.
            Pen_View_Frame_Border_Dark.Dispose();
            Pen_View_Frame_Border_Light.Dispose();
            var _area_encoder = new Rectangle( 0, 0, (int) ( _zoomFactor * EncoderLogo.Width ), (int) ( _zoomFactor * EncoderLogo.Height ) );
            // The image is centred horizontally but placed 5 pixels below the frame's top rather
            // than centred vertically.
            var _area_encoder_image = new Rectangle( _area_encoder_frame.X + _area_encoder_frame.Width / 2 - _area_encoder.Width / 2, _area_encoder_frame.Y + 5, _area_encoder.Width, _area_encoder.Height );
            e.Graphics.DrawImage( EncoderLogo, _area_encoder_image );
            EncoderLogo.Dispose();


            // Maps a point (X, Y) in unscaled encoder-image pixels to a W by H rectangle, scaled
            // and centred on that point. For example, with zoom 0.5, the image at (50, 5), point
            // (151, 56) and size 20x20: x = 50 + floor(75.5) - ceil(5) = 120, y = 5 + 28 - 5 = 28,
            // and the result is 10x10. The lambda captures _zoomFactor and _area_encoder_image as
            // variables, so any later reassignment would move every lamp.
            Func<Int32, Int32, Int32, Int32, Rectangle> CalculateLedPosition = ( Int32 X, Int32 Y, Int32 W, Int32 H ) =>
            {
                return new Rectangle(
                        x: Convert.ToInt32( ( _area_encoder_image.X + Math.Floor( _zoomFactor * X ) - Math.Ceiling( _zoomFactor * W / 2 ) ) ),
                        y: Convert.ToInt32( ( _area_encoder_image.Y + Math.Floor( _zoomFactor * Y ) - Math.Ceiling( _zoomFactor * H / 2 ) ) ),
                        width: Convert.ToInt32( Math.Ceiling( _zoomFactor * W ) ),
                        height: Convert.ToInt32( Math.Ceiling( _zoomFactor * H ) )
                    );
            };

            // Gray is kept for every state not listed below, since the switch has no default. The
            // rectangle is sized from the gray image and reused for whichever colour replaces it;
            // a replaced gray image is disposed first.
            var ImageLedCouplingSlipFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Gray;
            // Centred at (151, 56) in encoder-image pixels.
            var _area_led__coupling_slip_fault =
                CalculateLedPosition( 151, 056, ImageLedCouplingSlipFault.Width, ImageLedCouplingSlipFault.Height );
            // Each listed state swaps in the matching coloured image.
            switch ( _CouplingSlipFaultLedState )
            {
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.On:
                    ImageLedCouplingSlipFault.Dispose(); ImageLedCouplingSlipFault = Properties.Resources.Allevex_Piq_St_Logo_Led_White; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Ok:
                    ImageLedCouplingSlipFault.Dispose(); ImageLedCouplingSlipFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Green; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Warning:
                    ImageLedCouplingSlipFault.Dispose(); ImageLedCouplingSlipFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Yellow; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Failure:
                    ImageLedCouplingSlipFault.Dispose(); ImageLedCouplingSlipFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Red; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Recovered:
                    ImageLedCouplingSlipFault.Dispose(); ImageLedCouplingSlipFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Blue; break;
            }
            // DrawImage stretches the chosen image into the rectangle, so a coloured image of a
            // different size from the gray one is scaled to the gray size.
            e.Graphics.DrawImage( ImageLedCouplingSlipFault, _area_led__coupling_slip_fault );
            ImageLedCouplingSlipFault.Dispose();

            // Same pattern as the lamp above, centred at (163, 75).
            var ImageLedCableFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Gray;
            var _area_led__cable_fault =
                CalculateLedPosition( 163, 075, ImageLedCableFault.Width, ImageLedCableFault.Height );
            switch ( _CableFaultLedState )
            {
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.On:
                    ImageLedCableFault.Dispose(); ImageLedCableFault = Properties.Resources.Allevex_Piq_St_Logo_Led_White; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Ok:
                    ImageLedCableFault.Dispose(); ImageLedCableFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Green; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Warning:
                    ImageLedCableFault.Dispose(); ImageLedCableFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Yellow; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Failure:
                    ImageLedCableFault.Dispose(); ImageLedCableFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Red; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Recovered:
                    ImageLedCableFault.Dispose(); ImageLedCableFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Blue; break;
            }
            e.Graphics.DrawImage( ImageLedCableFault, _area_led__cable_fault );
            ImageLedCableFault.Dispose();

            // Same pattern, centred at (167, 96).
            var ImageLedElectronicFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Gray;
            var _area_led__electronic_fault =
                CalculateLedPosition( 167, 096, ImageLedElectronicFault.Width, ImageLedElectronicFault.Height );
            switch ( _ElectronicFaultLedState )
            {
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.On:
                    ImageLedElectronicFault.Dispose(); ImageLedElectronicFault = Properties.Resources.Allevex_Piq_St_Logo_Led_White; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Ok:
                    ImageLedElectronicFault.Dispose(); ImageLedElectronicFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Green; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Warning:
                    ImageLedElectronicFault.Dispose(); ImageLedElectronicFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Yellow; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Failure:
                    ImageLedElectronicFault.Dispose(); ImageLedElectronicFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Red; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Recovered:
                    ImageLedElectronicFault.Dispose(); ImageLedElectronicFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Blue; break;
            }
            e.Graphics.DrawImage( ImageLedElectronicFault, _area_led__electronic_fault );
            ImageLedElectronicFault.Dispose();

            // Same pattern, centred at (164, 117).
            var ImageLedTemperatureFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Gray;
            var _area_led_temperature_fault =
                CalculateLedPosition( 164, 117, ImageLedTemperatureFault.Width, ImageLedTemperatureFault.Height );
            switch ( _TemperatureFaultLedState )
            {
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.On:
                    ImageLedTemperatureFault.Dispose(); ImageLedTemperatureFault = Properties.Resources.Allevex_Piq_St_Logo_Led_White; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Ok:
                    ImageLedTemperatureFault.Dispose(); ImageLedTemperatureFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Green; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Warning:
                    ImageLedTemperatureFault.Dispose(); ImageLedTemperatureFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Yellow; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Failure:
                    ImageLedTemperatureFault.Dispose(); ImageLedTemperatureFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Red; break;
                case DalreNex.Allevex_Piq_Dio_DeviceData.LedStates.Recovered:
                    ImageLedTemperatureFault.Dispose(); ImageLedTemperatureFault = Properties.Resources.Allevex_Piq_St_Logo_Led_Blue; break;
            }
            e.Graphics.DrawImage( ImageLedTemperatureFault, _area_led_temperature_fault );
            ImageLedTemperatureFault.Dispose();

            // Every lamp-independent state other than Failure or Operational falls through to the
            // disconnected image. Each branch sizes its rectangle from its own image at the same
            // centre, (152, 498).
            if ( _AlarmSignalState == DalreNex.Allevex_Piq_Dio_DeviceData.SignalStates.Failure )
            {
                // Alarm image for the Failure signal state, sized from its own dimensions.
                var ImageSignalBoxAlarm = Properties.Resources.Allevex_Piq_St_Logo_Hmi_Alarm;
                var _area_signal_box =
                    CalculateLedPosition( 152, 498, ImageSignalBoxAlarm.Width, ImageSignalBoxAlarm.Height );
                e.Graphics.DrawImage( ImageSignalBoxAlarm, _area_signal_box );
                ImageSignalBoxAlarm.Dispose();
            }
            else if ( _AlarmSignalState == DalreNex.Allevex_Piq_Dio_DeviceData.SignalStates.Operational )
            {
                // Image for the Operational signal state.
                var ImageSignalBoxOk = Properties.Resources.Allevex_Piq_St_Logo_Hmi_Ok;
                var _area_signal_box =
                    CalculateLedPosition( 152, 498, ImageSignalBoxOk.Width, ImageSignalBoxOk.Height );
                e.Graphics.DrawImage( ImageSignalBoxOk, _area_signal_box );
                ImageSignalBoxOk.Dispose();
            }
            else
            {
                // Shown for every signal state not matched by the two branches above.
                var ImageSignalBoxDisabled = Properties.Resources.Allevex_Piq_St_Logo_Hmi_Disconnected;
                var _area_signal_box =
                    CalculateLedPosition( 152, 498, ImageSignalBoxDisabled.Width, ImageSignalBoxDisabled.Height );
                e.Graphics.DrawImage( ImageSignalBoxDisabled, _area_signal_box );
                ImageSignalBoxDisabled.Dispose();
            }
        }

        /// <summary>
        /// When disposing is true, the components container is released before the base class frees
        /// the form itself. When it is false, only the base call runs.
        /// </summary>
        protected override void Dispose( Boolean disposing )
        {
            // The null check skips the container when the field holds no object.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            // Runs on both paths, so the base class always gets to release its own resources.
            base.Dispose( disposing );
        }
    }
}
