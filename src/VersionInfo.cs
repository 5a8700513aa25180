/*
 * Gives each build a fixed int id, held as constants in the nested PlatID class; the outer class
 * holds nothing else.
 */
namespace QuavaVan
{
    /// <summary>The store and channel builds the game is made for.</summary>
    public class VersionInfo
    {
        /// <summary>
        /// Ids run from 1 to 35 with no gaps and no repeats; none is 0, and the next free id is 36.
        /// </summary>
        public static class PlatID
        {
            /// <summary>
            /// Since each value is const, it is compiled into the code that reads it, so changing a
            /// value needs that code rebuilt.
            /// </summary>
            public const int In = 1;
            public const int Hw = 2;
            public const int Uc = 3;
            public const int Ky = 4;
            public const int Flyme = 5;
            public const int Asy = 6;
            public const int Sdk4399 = 7;
            public const int _360 = 8;
            public const int Oppo = 9;
            public const int Baidu = 10;
            public const int Lgt = 11;
            public const int Tb = 12;
            public const int Dm = 13;
            public const int Yyh = 14;
            public const int Meizi = 15;
            public const int Amz = 16;
            public const int Gp = 17;
            public const int Xm = 18;
            public const int Jp = 19;
            public const int Gf = 20;
            public const int Tj = 21;
            public const int Fj = 22;
            /// <summary>
            /// Ky_ has its own id, 23, apart from Ky at 4.
            /// </summary>
            public const int Ky_ = 23;
            public const int SouGouIn = 24;
            public const int Sgjoy = 25;
            public const int Tapjoy = 26;
            /// <summary>
            /// Likewise Uc_ is 27, apart from Uc at 3.
            /// </summary>
            public const int Uc_ = 27;
            public const int Indo1 = 28;
            public const int Indo2 = 29;
            public const int Unity_Eng = 30;
            public const int Unity_SEng = 31;
            public const int SDK_Us = 32;
            public const int SEClinet_Us = 33;
            public const int Unity_Jpn = 34;
            public const int SDK_Jp = 35;
        }
    }
}
