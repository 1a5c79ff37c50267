/*
 * Models a CSS width that is either a fixed number of pixels or a percentage. The constructor is
 * private, so instances come only from Pixel or Percent.
 */
namespace LanreVex.Base.Extensions
{
    public class UnitExtensions
    {
    }

    public class WebUnit
    {
        private bool _isFixed;

        private int _width;

        public bool IsFixed
        {
            get { return _isFixed; }
            set { _isFixed = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private WebUnit(bool isFixed, int width)
        {
            _isFixed = isFixed;
            _width = width;
        }

        public static WebUnit Pixel(int width)
        {
            return new WebUnit(true, width);
        }

        public static WebUnit Percent(int width)
        {
            return new WebUnit(false, width);
        }

        /// <summary>
        /// Pixel(300) prints "300px" and Percent(50) prints "50%".
        /// </summary>
        public override string ToString()
        {
            if (_isFixed)
                return _width + "px";
            else
                return _width + "%";
        }

        /// <summary>
        /// When widthOnly is true, only the bare number is returned, so Pixel(300) and Percent(300)
        /// both give "300", and IsFixed tells them apart.
        /// </summary>
        public string ToString(bool widthOnly)
        {
            if (widthOnly)
                return _width + "";
            else
                return this.ToString();
        }
    }
}
