/*
 * Lists the map marker symbols as numbers whose tens digit picks the shape and whose units digit
 * picks the colour. Every member except CrossRed carries the PublicMarker attribute.
 */
namespace IrisPda.Data.Enums
{
    /// <summary>
    /// Indexes into a map markers legend.
    /// </summary>
    public enum MarkerType
    {
        /// <summary>
        /// Units digit: 0 green, 1 red, 2 yellow, 3 white, 4 black, 5 blue, 6 orange; tens digit: 0
        /// dot, 1 box, 2 diamond, 3 ring, 4 point, 5 tear, 6 pin. For example DiamondBlue is 2*10 +
        /// 5 = 25.
        /// </summary>
        [PublicMarker]DotGreen = 0,
        [PublicMarker]DotRed = 1,
        [PublicMarker]DotYellow = 2,
        [PublicMarker]DotWhite = 3,
        [PublicMarker]DotBlack = 4,
        [PublicMarker]DotBlue = 5,
        [PublicMarker]DotOrange = 6,
        [PublicMarker]BoxGreen = 10,
        [PublicMarker]BoxRed = 11,
        [PublicMarker]BoxYellow = 12,
        [PublicMarker]BoxWhite = 13,
        [PublicMarker]BoxBlack = 14,
        [PublicMarker]BoxBlue = 15,
        [PublicMarker]BoxOrange = 16,
        [PublicMarker]DiamondGreen = 20,
        [PublicMarker]DiamondRed = 21,
        [PublicMarker]DiamondYellow = 22,
        [PublicMarker]DiamondWhite = 23,
        [PublicMarker]DiamondBlack = 24,
        [PublicMarker]DiamondBlue = 25,
        [PublicMarker]DiamondOrange = 26,
        [PublicMarker]RingGreen = 30,
        [PublicMarker]RingRed = 31,
        /// <summary>
        /// Ring has no yellow or white member, so 32 and 33 name nothing and 34 is RingBlack.
        /// </summary>
        [PublicMarker]RingBlack = 34,
        [PublicMarker]RingBlue = 35,
        [PublicMarker]RingOrange = 36,
        /// <summary>
        /// Point has only green, red, blue and orange; tear and pin below lack black, so 54 and 64
        /// are unused.
        /// </summary>
        [PublicMarker]PointGreen = 40,
        [PublicMarker]PointRed = 41,
        [PublicMarker]PointBlue = 45,
        [PublicMarker]PointOrange = 46,
        [PublicMarker]TearGreen = 50,
        [PublicMarker]TearRed = 51,
        [PublicMarker]TearYellow = 52,
        [PublicMarker]TearWhite = 53,
        [PublicMarker]TearBlue = 55,
        [PublicMarker]TearOrange = 56,
        [PublicMarker]PinGreen = 60,
        [PublicMarker]PinRed = 61,
        [PublicMarker]PinYellow = 62,
        [PublicMarker]PinWhite = 63,
        [PublicMarker]PinBlue = 65,
        [PublicMarker]PinOrange = 66,
        /// <summary>
        /// Sits outside the shape and colour grid at 100 and is the only member without the
        /// PublicMarker attribute.
        /// </summary>
        CrossRed = 100
    }    

}
