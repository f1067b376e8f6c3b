/*
 * Supplies the small map symbols for locations. Each symbol shape has a base class that holds a
 * shared pixel size and anchor offset. Each colour is a subclass that loads its bitmap once into a
 * static field and draws it when the map calls OnRender. NewMarker turns a MarkerType value into
 * the matching colour subclass at a given latitude/longitude, and the IsMarkerType extension
 * answers the reverse question by testing a marker's runtime class. The two switches must be kept
 * in step: a new symbol needs a class, a MarkerType value and a case in each switch, or both
 * methods throw for it.
 */
using System;
using System.Drawing;
using GMap.NET;
using GMap.NET.Internals;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using IrisPda.Data.Enums;

namespace IrisPda.UI.Markers
{
    #region Iris Markers

    /// <summary>
    /// Serves as the home of the static factory only; the markers NewMarker returns derive from the
    /// shape bases further down, not from this class, so an is-test for GMapIrisMarker is false for
    /// every one of them.
    /// </summary>
    public class GMapIrisMarker : GMapMarker
    {
        /// <summary>
        /// Protected, so only subclasses can call it; it does nothing but hand the position to
        /// GMapMarker.
        /// </summary>
        protected GMapIrisMarker(PointLatLng p) : base (p)
        {

        }

        #region Marker Factory

        /// <summary>
        /// Creates a fresh marker of the colour class for the given type at p. For example,
        /// NewMarker(MarkerType.PinRed, p) returns a MarkerPinRed whose Offset puts the pin's
        /// bottom edge on p. Two calls for one location give two independent markers that share one
        /// bitmap. Not every shape has every colour: Diamond, Tear and Pin have no Black, Ring has
        /// no Yellow or White, and Point has only Green, Red, Blue and Orange.
        /// </summary>
        public static GMapMarker NewMarker(MarkerType _type, PointLatLng p)
        {
            switch (_type)
            {
                // Each value maps to exactly one class; the same pairings are repeated in
                // IsMarkerType, so editing one switch means editing the other.
                case MarkerType.DotGreen:
                    return new MarkerDotGreen(p);
                case MarkerType.DotRed:
                    return new MarkerDotRed(p);
                case MarkerType.DotYellow:
                    return new MarkerDotYellow(p);
                case MarkerType.DotWhite:
                    return new MarkerDotWhite(p);
                case MarkerType.DotBlack:
                    return new MarkerDotBlack(p);
                case MarkerType.DotBlue:
                    return new MarkerDotBlue(p);
                case MarkerType.DotOrange:
                    return new MarkerDotOrange(p);
                case MarkerType.BoxGreen:
                    return new MarkerBoxGreen(p);
                case MarkerType.BoxRed:
                    return new MarkerBoxRed(p);
                case MarkerType.BoxYellow:
                    return new MarkerBoxYellow(p);
                case MarkerType.BoxWhite:
                    return new MarkerBoxWhite(p);
                case MarkerType.BoxBlack:
                    return new MarkerBoxBlack(p);
                case MarkerType.BoxBlue:
                    return new MarkerBoxBlue(p);
                case MarkerType.BoxOrange:
                    return new MarkerBoxOrange(p);
                case MarkerType.DiamondGreen:
                    return new MarkerDiamondGreen(p);
                case MarkerType.DiamondRed:
                    return new MarkerDiamondRed(p);
                case MarkerType.DiamondYellow:
                    return new MarkerDiamondYellow(p);
                case MarkerType.DiamondWhite:
                    return new MarkerDiamondWhite(p);
                case MarkerType.DiamondOrange:
                    return new MarkerDiamondOrange(p);
                case MarkerType.DiamondBlue:
                    return new MarkerDiamondBlue(p);
                case MarkerType.RingGreen:
                    return new MarkerRingGreen(p);
                case MarkerType.RingRed:
                    return new MarkerRingRed(p);
                case MarkerType.RingBlack:
                    return new MarkerRingBlack(p);
                case MarkerType.RingBlue:
                    return new MarkerRingBlue(p);
                case MarkerType.RingOrange:
                    return new MarkerRingOrange(p);
                case MarkerType.PointGreen:
                    return new MarkerPointGreen(p);
                case MarkerType.PointRed:
                    return new MarkerPointRed(p);
                case MarkerType.PointBlue:
                    return new MarkerPointBlue(p);
                case MarkerType.PointOrange:
                    return new MarkerPointOrange(p);
                case MarkerType.TearGreen:
                    return new MarkerTearGreen(p);
                case MarkerType.TearRed:
                    return new MarkerTearRed(p);
                case MarkerType.TearYellow:
                    return new MarkerTearYellow(p);
                case MarkerType.TearWhite:
                    return new MarkerTearWhite(p);
                case MarkerType.TearBlue:
                    return new MarkerTearBlue(p);
                case MarkerType.TearOrange:
                    return new MarkerTearOrange(p);
                case MarkerType.PinGreen:
                    return new MarkerPinGreen(p);
                case MarkerType.PinRed:
                    return new MarkerPinRed(p);
                case MarkerType.PinYellow:
                    return new MarkerPinYellow(p);
                case MarkerType.PinWhite:
                    return new MarkerPinWhite(p);
                case MarkerType.PinBlue:
                    return new MarkerPinBlue(p);
                case MarkerType.PinOrange:
                    return new MarkerPinOrange(p);
                
                // Any MarkerType value without a case above ends here, so the caller gets an
                // exception and never a null marker; a caller that may pass such a value must
                // catch it.
                default:
                    throw new Exception("NewMarker - Unsupported Markertype");

            }
        }

        #endregion


    }

    /// <summary>
    /// Type-safe method of identifying Iris markers
    /// </summary>
    public static class GMarkerHelper
    {
        /// <summary>
        /// Extension method, so it is called as marker.IsMarkerType(MarkerType.DotRed). Each case
        /// tests the marker's runtime class with is, which is false for null, so a null marker
        /// gives false for every listed type instead of throwing. The colour classes are siblings,
        /// so a marker made by NewMarker(t, p) answers true only for t among the listed values.
        /// </summary>
        public static bool IsMarkerType(this GMapMarker obj, MarkerType _type)
        {
            switch (_type)
            {
                case MarkerType.DotGreen:
                    return (obj is MarkerDotGreen);
                case MarkerType.DotRed:
                    return (obj is MarkerDotRed);
                case MarkerType.DotYellow:
                    return (obj is MarkerDotYellow);
                case MarkerType.DotWhite:
                    return (obj is MarkerDotWhite);
                case MarkerType.DotBlack:
                    return (obj is MarkerDotBlack);
                case MarkerType.DotBlue:
                    return (obj is MarkerDotBlue);
                case MarkerType.DotOrange:
                    return (obj is MarkerDotOrange);
                case MarkerType.BoxGreen:
                    return (obj is MarkerBoxGreen);
                case MarkerType.BoxRed:
                    return (obj is MarkerBoxRed);
                case MarkerType.BoxYellow:
                    return (obj is MarkerBoxYellow);
                case MarkerType.BoxWhite:
                    return (obj is MarkerBoxWhite);
                case MarkerType.BoxBlack:
                    return (obj is MarkerBoxBlack);
                case MarkerType.BoxBlue:
                    return (obj is MarkerBoxBlue);
                case MarkerType.BoxOrange:
                    return (obj is MarkerBoxOrange);
                case MarkerType.DiamondGreen:
                    return (obj is MarkerDiamondGreen);
                case MarkerType.DiamondRed:
                    return (obj is MarkerDiamondRed);
                case MarkerType.DiamondYellow:
                    return (obj is MarkerDiamondYellow);
                case MarkerType.DiamondWhite:
                    return (obj is MarkerDiamondWhite);
                case MarkerType.DiamondOrange:
                    return (obj is MarkerDiamondOrange);
                case MarkerType.DiamondBlue:
                    return (obj is MarkerDiamondBlue);
                case MarkerType.RingGreen:
                    return (obj is MarkerRingGreen);
                case MarkerType.RingRed:
                    return (obj is MarkerRingRed);
                case MarkerType.RingBlack:
                    return (obj is MarkerRingBlack);
                case MarkerType.RingBlue:
                    return (obj is MarkerRingBlue);
                case MarkerType.RingOrange:
                    return (obj is MarkerRingOrange);
                case MarkerType.PointGreen:
                    return (obj is MarkerPointGreen);
                case MarkerType.PointRed:
                    return (obj is MarkerPointRed);
                case MarkerType.PointBlue:
                    return (obj is MarkerPointBlue);
                case MarkerType.PointOrange:
                    return (obj is MarkerPointOrange);
                case MarkerType.TearGreen:
                    return (obj is MarkerTearGreen);
                case MarkerType.TearRed:
                    return (obj is MarkerTearRed);
                case MarkerType.TearYellow:
                    return (obj is MarkerTearYellow);
                case MarkerType.TearWhite:
                    return (obj is MarkerTearWhite);
                case MarkerType.TearBlue:
                    return (obj is MarkerTearBlue);
                case MarkerType.TearOrange:
                    return (obj is MarkerTearOrange);
                case MarkerType.PinGreen:
                    return (obj is MarkerPinGreen);
                case MarkerType.PinRed:
                    return (obj is MarkerPinRed);
                case MarkerType.PinYellow:
                    return (obj is MarkerPinYellow);
                case MarkerType.PinWhite:
                    return (obj is MarkerPinWhite);
                case MarkerType.PinBlue:
                    return (obj is MarkerPinBlue);
                case MarkerType.PinOrange:
                    return (obj is MarkerPinOrange);

                // The type is switched on before obj is looked at, so a value not listed throws
                // even when obj is null or of an unrelated class.
                default:
                    throw new Exception("NewMarker - Unsupported Markertype");

            }


        }
    }


    /// <summary>
    /// Dot Marker
    /// </summary>
    public class MarkerDot : GMapMarker
    {
        /// <summary>
        /// Shared by every dot colour. Size is a struct, so each marker gets its own copy when the
        /// constructor assigns it, and changing one marker's Size leaves the others alone.
        /// </summary>
        private static Size size = new Size(17, 17);
        /// <summary>
        /// Integer division gives -17/2 = -8, so the 17-pixel image spans -8 to +8 around the
        /// location and sits exactly centred. This initializer reads size, and static initializers
        /// run in the order they are written, so it must stay below size; placed above, it would
        /// see a zero size and give (0, 0).
        /// </summary>
        private static Point offset = new Point(-size.Width / 2, -size.Height / 2);

        /// <summary>
        /// Gives every dot colour the same area and anchor; the colour subclasses add only their
        /// bitmap and OnRender.
        /// </summary>
        public MarkerDot(PointLatLng p)
            : base(p)
        {
            this.Size = size;
            this.Offset = offset;
        }
        
        /// <summary>
        /// Drawing step shared by all dot colours. It draws the given bitmap with its top-left at
        /// LocalPosition, which the map has already shifted by Offset, so no further adjustment is
        /// made here. Each shape base has its own identical copy of this method.
        /// </summary>
        protected void DrawMarker(Graphics g, Bitmap marker)
        {
            DrawImageUnscaled(g, marker, LocalPosition.X, LocalPosition.Y);

        }


    }

    /// <summary>
    /// Dot Markers
    /// </summary>
    public class MarkerDotGreen : MarkerDot
    {
        /// <summary>
        /// Public, unlike every other colour's bitmap, so code outside the class can read or
        /// replace it; because it is static, a replacement changes every green dot drawn
        /// afterwards. It is loaded once, the first time the class is used.
        /// </summary>
        public static Bitmap bmMarker = new Bitmap(Properties.Resources.dotGreen);

        public MarkerDotGreen(PointLatLng p)
            : base(p)
        {

        }

        /// <summary>
        /// Called by the map on each redraw; it passes the class's shared bitmap to the dot base,
        /// which does the placing.
        /// </summary>
        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    /// <summary>
    /// Built by NewMarker for MarkerType.DotRed and recognised by IsMarkerType for the same value.
    /// </summary>
    public class MarkerDotRed : MarkerDot
    {
        /// <summary>
        /// One bitmap serves every red dot; no marker disposes it, so its lifetime is that of the
        /// class, and disposing it from outside would break every red dot still on the map.
        /// </summary>
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.dotRed);

        public MarkerDotRed(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }

    }
    public class MarkerDotYellow : MarkerDot
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.dotYellow);

        public MarkerDotYellow(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }

    }
    public class MarkerDotWhite : MarkerDot
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.dotWhite);

        public MarkerDotWhite(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    /// <summary>
    /// Dot and Box are the only filled shapes with a black colour; Ring has one too.
    /// </summary>
    public class MarkerDotBlack : MarkerDot
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.dotBlack);

        public MarkerDotBlack(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerDotBlue : MarkerDot
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.dotBlue);

        public MarkerDotBlue(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerDotOrange : MarkerDot
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.dotOrange);

        public MarkerDotOrange(PointLatLng p)
            : base(p)
        {
        }

        /// <summary>
        /// Same pattern as the other colours: the override only chooses the bitmap, and size and
        /// anchor come from MarkerDot.
        /// </summary>
        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }

    }

    /// <summary>
    /// Tear Markers
    /// </summary>
    public class MarkerTear : GMapMarker
    {
        /// <summary>
        /// 17 wide and 30 tall, the same as MarkerPin, so tears and pins line up when mixed on one
        /// map.
        /// </summary>
        private static Size size = new Size(17, 30);
        /// <summary>
        /// (-9, -30) puts the bottom edge of the image on the location, so the tear's tip marks it.
        /// Horizontally the image spans -9 to +7, one pixel left of centre for the odd width of 17.
        /// It reads size, so it must stay below that field.
        /// </summary>
        private static Point offset = new Point(-9, -size.Height);

        /// <summary>
        /// Every tear colour shares this anchor; the colour subclasses do not change Size or
        /// Offset.
        /// </summary>
        public MarkerTear(PointLatLng p)
            : base(p)
        {
            this.Size = size;
            this.Offset = offset;
        }
        
        /// <summary>
        /// Same body as MarkerDot.DrawMarker; how the image sits relative to the point comes only
        /// from the Offset set in the constructor.
        /// </summary>
        protected void DrawMarker(Graphics g, Bitmap marker)
        {
            DrawImageUnscaled(g, marker, LocalPosition.X, LocalPosition.Y);

        }


    }
    /// <summary>
    /// Built by NewMarker for MarkerType.TearGreen; the tear family has no black variant, so no
    /// class exists for it.
    /// </summary>
    public class MarkerTearGreen : MarkerTear
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.tearGreen);

        public MarkerTearGreen(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerTearRed : MarkerTear
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.tearRed);

        public MarkerTearRed(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerTearYellow : MarkerTear
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.tearYellow);

        public MarkerTearYellow(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerTearWhite : MarkerTear
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.tearWhite);

        public MarkerTearWhite(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerTearBlue : MarkerTear
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.tearBlue);

        public MarkerTearBlue(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerTearOrange : MarkerTear
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.tearOrange);

        public MarkerTearOrange(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }

    /// <summary>
    /// Pin Markers
    /// </summary>
    public class MarkerPin : GMapMarker
    {
        /// <summary>
        /// Same 17 by 30 frame as the tear markers.
        /// </summary>
        private static Size size = new Size(17, 30);
        /// <summary>
        /// As for tears, the image's bottom edge sits on the location and its columns run from -9
        /// to +7, so the pin's point marks the spot.
        /// </summary>
        private static Point offset = new Point(-9, -size.Height);

        public MarkerPin(PointLatLng p)
            : base(p)
        {
            this.Size = size;
            this.Offset = offset;
        }
        
        /// <summary>
        /// Draws at LocalPosition unchanged; the bottom-anchoring comes entirely from the negative
        /// vertical Offset.
        /// </summary>
        protected void DrawMarker(Graphics g, Bitmap marker)
        {
            DrawImageUnscaled(g, marker, LocalPosition.X, LocalPosition.Y);

        }


    }
    /// <summary>
    /// Declared before the other pin colours, but the order of these classes has no effect on the
    /// factory or the type check.
    /// </summary>
    public class MarkerPinBlue : MarkerPin
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pinBlue);

        public MarkerPinBlue(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerPinGreen : MarkerPin
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pinGreen);

        public MarkerPinGreen(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerPinOrange : MarkerPin
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pinOrange);

        public MarkerPinOrange(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerPinRed : MarkerPin
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pinRed);

        public MarkerPinRed(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerPinWhite : MarkerPin
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pinWhite);

        public MarkerPinWhite(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerPinYellow : MarkerPin
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pinYellow);

        public MarkerPinYellow(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }

    /// <summary>
    /// Box Markers
    /// </summary>
    public class MarkerBox : GMapMarker
    {
        /// <summary>
        /// 15 by 15, two pixels narrower and shorter than the dot and diamond symbols.
        /// </summary>
        private static Size size = new Size(15, 15);
        /// <summary>
        /// -15/2 is -7, so the box spans -7 to +7 on both axes and is centred exactly on the
        /// location. It must stay below size for the same initializer-order reason as in MarkerDot.
        /// </summary>
        private static Point offset = new Point(-size.Width / 2, -size.Height / 2);

        /// <summary>
        /// Sets the smaller box area once per marker; a change to size or offset here moves every
        /// box colour.
        /// </summary>
        public MarkerBox(PointLatLng p)
            : base(p)
        {
            this.Size = size;
            this.Offset = offset;
        }
        
        protected void DrawMarker(Graphics g, Bitmap marker)
        {
            DrawImageUnscaled(g, marker, LocalPosition.X, LocalPosition.Y);

        }


    }
    /// <summary>
    /// Created for MarkerType.BoxGreen. Like MarkerDotGreen, it keeps an empty constructor body and
    /// relies on MarkerBox for size and anchor.
    /// </summary>
    public class MarkerBoxGreen : MarkerBox
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.boxGreen);

        public MarkerBoxGreen(PointLatLng p)
            : base(p)
        {

        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerBoxRed : MarkerBox
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.boxRed);

        public MarkerBoxRed(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }

    }
    public class MarkerBoxYellow : MarkerBox
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.boxYellow);

        public MarkerBoxYellow(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }

    }
    public class MarkerBoxWhite : MarkerBox
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.boxWhite);

        public MarkerBoxWhite(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    /// <summary>
    /// Black box, matched by MarkerType.BoxBlack in both switches.
    /// </summary>
    public class MarkerBoxBlack : MarkerBox
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.boxBlack);

        public MarkerBoxBlack(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerBoxBlue : MarkerBox
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.boxBlue);

        public MarkerBoxBlue(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerBoxOrange : MarkerBox
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.boxOrange);

        public MarkerBoxOrange(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }

    }

    /// <summary>
    /// Diamond Markers
    /// </summary>
    public class MarkerDiamond : GMapMarker
    {
        /// <summary>
        /// Same 17 by 17 frame as the dot.
        /// </summary>
        private static Size size = new Size(17, 17);
        /// <summary>
        /// Fixed at (-9, -9) rather than derived from size, so the image spans -9 to +7 on both
        /// axes and the diamond sits one pixel up and left of the exact centre; changing size alone
        /// does not move the anchor.
        /// </summary>
        private static Point offset = new Point(-9, -9);

        public MarkerDiamond(PointLatLng p)
            : base(p)
        {
            this.Size = size;
            this.Offset = offset;
        }

        /// <summary>
        /// Identical to the other shapes' drawing step; the diamond differs from the dot only in
        /// its fixed offset and its bitmaps.
        /// </summary>
        protected void DrawMarker(Graphics g, Bitmap marker)
        {
            DrawImageUnscaled(g, marker, LocalPosition.X, LocalPosition.Y);

        }


    }
    /// <summary>
    /// Created for MarkerType.DiamondGreen; its resource names start with a capital letter, unlike
    /// the dot, box, ring and tear resources.
    /// </summary>
    public class MarkerDiamondGreen : MarkerDiamond
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.DiamondGreen);

        public MarkerDiamondGreen(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerDiamondRed : MarkerDiamond
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.DiamondRed);

        public MarkerDiamondRed(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerDiamondYellow : MarkerDiamond
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.DiamondYellow);

        public MarkerDiamondYellow(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerDiamondWhite : MarkerDiamond
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.DiamondWhite);

        public MarkerDiamondWhite(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerDiamondBlue : MarkerDiamond
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.DiamondBlue);

        public MarkerDiamondBlue(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    /// <summary>
    /// Orange diamond; NewMarker lists its case before DiamondBlue, but the order of the cases has
    /// no effect on the result.
    /// </summary>
    public class MarkerDiamondOrange : MarkerDiamond
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.DiamondOrange);

        public MarkerDiamondOrange(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }

    }

    /// <summary>
    /// Ring Markers
    /// </summary>
    public class MarkerRing : GMapMarker
    {
        /// <summary>
        /// Same 17 by 17 frame as the dot and diamond.
        /// </summary>
        private static Size size = new Size(17,17);
        /// <summary>
        /// Fixed anchor like MarkerDiamond: -9 to +7 on each axis, one pixel up and left of centre.
        /// </summary>
        private static Point offset = new Point(-9, -9);

        public MarkerRing(PointLatLng p)
            : base(p)
        {
            this.Size = size;
            this.Offset = offset;
        }
        
        /// <summary>
        /// Draws at LocalPosition as every shape base does; the ring's placement depends only on
        /// the offset above.
        /// </summary>
        protected void DrawMarker(Graphics g, Bitmap marker)
        {
            DrawImageUnscaled(g, marker, LocalPosition.X, LocalPosition.Y);

        }


    }
    /// <summary>
    /// Ring colours are Green, Red, Black, Blue and Orange; asking NewMarker for any other ring
    /// colour reaches its default and throws.
    /// </summary>
    public class MarkerRingGreen : MarkerRing
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.ringGreen);

        public MarkerRingGreen(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerRingRed : MarkerRing
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.ringRed);

        public MarkerRingRed(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerRingBlack : MarkerRing
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.ringBlack);

        public MarkerRingBlack(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerRingBlue : MarkerRing
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.ringBlue);

        public MarkerRingBlue(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerRingOrange : MarkerRing
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.ringOrange);

        public MarkerRingOrange(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }

    }

    /// <summary>
    /// Point Markers
    /// </summary>
    public class MarkerPoint : GMapMarker
    {
        /// <summary>
        /// Same frame and size as MarkerDot.
        /// </summary>
        private static Size size = new Size(17, 17);
        /// <summary>
        /// -17/2 is -8, so the point symbol spans -8 to +8 and is centred exactly, unlike the
        /// diamond and ring with their fixed -9.
        /// </summary>
        private static Point offset = new Point(-size.Width / 2, -size.Height / 2);

        public MarkerPoint(PointLatLng p)
            : base(p)
        {
            this.Size = size;
            this.Offset = offset;
        }
        
        /// <summary>
        /// The same top-left-at-LocalPosition drawing as the other shapes.
        /// </summary>
        protected void DrawMarker(Graphics g, Bitmap marker)
        {
            DrawImageUnscaled(g, marker, LocalPosition.X, LocalPosition.Y);

        }


    }
    /// <summary>
    /// Created for MarkerType.PointOrange; the point family has only four colours in the factory.
    /// </summary>
    public class MarkerPointOrange : MarkerPoint
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pointOrange);

        public MarkerPointOrange(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerPointBlue : MarkerPoint
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pointBlue);

        public MarkerPointBlue(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    /// <summary>
    /// Loaded from a resource named pointgreen, written in lower case unlike the other point
    /// colours; the class still answers to MarkerType.PointGreen.
    /// </summary>
    public class MarkerPointGreen : MarkerPoint
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pointgreen);

        public MarkerPointGreen(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    public class MarkerPointRed : MarkerPoint
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pointRed);

        public MarkerPointRed(PointLatLng p)
            : base(p)
        {
        }

        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    /// <summary>
    /// Has no MarkerType case in NewMarker or IsMarkerType, so it is created with its constructor,
    /// and IsMarkerType never answers true for it.
    /// </summary>
    public class MarkerPointTransparent : MarkerPoint
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.PointTransparent);

        public MarkerPointTransparent(PointLatLng p)
            : base(p)
        {
        }

        /// <summary>
        /// Draws its bitmap at the same centred point anchor as the coloured point symbols.
        /// </summary>
        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    /// <summary>
    /// Like MarkerPointTransparent, it is outside both switches: it is built with new, and callers
    /// cannot test for it with IsMarkerType.
    /// </summary>
    public class MarkerPointGPS : MarkerPoint
    {
        private static Bitmap bmMarker = new Bitmap(Properties.Resources.pointGPS);

        public MarkerPointGPS(PointLatLng p)
            : base(p)
        {
        }

        /// <summary>
        /// Uses MarkerPoint's 17 by 17 centred frame; only the bitmap distinguishes it from the
        /// other point symbols.
        /// </summary>
        public override void OnRender(Graphics g)
        {
            DrawMarker(g, bmMarker);
        }
    }
    #endregion


}
