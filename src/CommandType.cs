/*
 * Defines named short constants whose names repeat their own values, giving the rest of the
 * program one shared set of numeric codes to compare against. The class holds no state and no
 * methods, and every member is a compile-time constant. Values run mostly upward from 1 to 301,
 * with four much larger values listed first, several numbers skipped and a few declared out of
 * numeric order.
 */
namespace QuavaVan
{
    /// <summary>
    /// The class is not static, so it can be instantiated, but an instance carries nothing and code
    /// reads the members as CommandType.CommandN. Because each member is const, its value is copied
    /// into every place that uses it at compile time. Changing a value here only takes effect in
    /// code that is rebuilt against this class.
    /// </summary>
    public class CommandType
    {
        /// <summary>
        /// The four values 4105, 4112, 4113 and 4114 are declared first and sit far above every
        /// other value here. 4106 through 4111 have no constant, so these four are not one unbroken
        /// run.
        /// </summary>
        public const short Command4105 = 4105;

        public const short Command4112 = 4112;

        public const short Command4113 = 4113;

        public const short Command4114 = 4114;

        /// <summary>
        /// The low range starts here. There is no constant for 0 or 2, so a value of 2 matches no
        /// name in this class. Each name embeds its own value, so a changed value would leave its
        /// name misleading unless both change together.
        /// </summary>
        public const short Command1 = 1;

        /// <summary>
        /// Command3 through Command8 form an unbroken run. The next constant is 17, so 9 through 16
        /// have no name.
        /// </summary>
        public const short Command3 = 3;

        public const short Command4 = 4;

        public const short Command5 = 5;

        public const short Command6 = 6;

        public const short Command7 = 7;

        public const short Command8 = 8;

        /// <summary>
        /// From 17 the values rise by one without a gap up to 126. A duplicate value would still
        /// compile here, but a switch with two case labels naming constants of the same value fails
        /// to compile, so each value has to stay unique.
        /// </summary>
        public const short Command17 = 17;

        public const short Command18 = 18;

        public const short Command19 = 19;

        /// <summary>
        /// Each member is a short, so comparing one with an int promotes it to int and needs no
        /// cast. Assigning one to a short variable needs no cast either, because the constant
        /// already fits.
        /// </summary>
        public const short Command20 = 20;

        public const short Command21 = 21;

        public const short Command22 = 22;

        public const short Command23 = 23;

        public const short Command24 = 24;

        public const short Command25 = 25;

        public const short Command26 = 26;

        public const short Command27 = 27;

        public const short Command28 = 28;

        public const short Command29 = 29;

        public const short Command30 = 30;

        public const short Command31 = 31;

        public const short Command32 = 32;

        public const short Command33 = 33;

        public const short Command34 = 34;

        public const short Command35 = 35;

        public const short Command36 = 36;

        public const short Command37 = 37;

        public const short Command38 = 38;

        public const short Command39 = 39;

        public const short Command40 = 40;

        public const short Command41 = 41;

        public const short Command42 = 42;

        public const short Command43 = 43;

        public const short Command44 = 44;

        public const short Command45 = 45;

        public const short Command46 = 46;

        public const short Command47 = 47;

        public const short Command48 = 48;

        public const short Command49 = 49;

        public const short Command50 = 50;

        public const short Command51 = 51;

        public const short Command52 = 52;

        public const short Command53 = 53;

        public const short Command54 = 54;

        public const short Command55 = 55;

        public const short Command56 = 56;

        public const short Command57 = 57;

        public const short Command58 = 58;

        public const short Command59 = 59;

        public const short Command60 = 60;

        public const short Command61 = 61;

        public const short Command62 = 62;

        public const short Command63 = 63;

        public const short Command64 = 64;

        public const short Command65 = 65;

        public const short Command66 = 66;

        public const short Command67 = 67;

        public const short Command68 = 68;

        public const short Command69 = 69;

        public const short Command70 = 70;

        public const short Command71 = 71;

        public const short Command72 = 72;

        public const short Command73 = 73;

        public const short Command74 = 74;

        public const short Command75 = 75;

        public const short Command76 = 76;

        public const short Command77 = 77;

        public const short Command78 = 78;

        public const short Command79 = 79;

        public const short Command80 = 80;

        public const short Command81 = 81;

        public const short Command82 = 82;

        public const short Command83 = 83;

        public const short Command84 = 84;

        public const short Command85 = 85;

        public const short Command86 = 86;

        public const short Command87 = 87;

        public const short Command88 = 88;

        public const short Command89 = 89;

        public const short Command90 = 90;

        public const short Command91 = 91;

        public const short Command92 = 92;

        public const short Command93 = 93;

        public const short Command94 = 94;

        public const short Command95 = 95;

        public const short Command96 = 96;

        public const short Command97 = 97;

        public const short Command98 = 98;

        public const short Command99 = 99;

        public const short Command100 = 100;

        public const short Command101 = 101;

        public const short Command102 = 102;

        public const short Command103 = 103;

        public const short Command104 = 104;

        public const short Command105 = 105;

        public const short Command106 = 106;

        public const short Command107 = 107;

        public const short Command108 = 108;

        public const short Command109 = 109;

        public const short Command110 = 110;

        public const short Command111 = 111;

        public const short Command112 = 112;

        public const short Command113 = 113;

        public const short Command114 = 114;

        public const short Command115 = 115;

        public const short Command116 = 116;

        public const short Command117 = 117;

        public const short Command118 = 118;

        public const short Command119 = 119;

        public const short Command120 = 120;

        public const short Command121 = 121;

        public const short Command122 = 122;

        public const short Command123 = 123;

        public const short Command124 = 124;

        public const short Command125 = 125;

        /// <summary>
        /// 127 is skipped, and the run resumes at 128 and continues to 193.
        /// </summary>
        public const short Command126 = 126;

        public const short Command128 = 128;

        public const short Command129 = 129;

        public const short Command130 = 130;

        public const short Command131 = 131;

        public const short Command132 = 132;

        public const short Command133 = 133;

        public const short Command134 = 134;

        public const short Command135 = 135;

        public const short Command136 = 136;

        public const short Command137 = 137;

        public const short Command138 = 138;

        public const short Command139 = 139;

        public const short Command140 = 140;

        public const short Command141 = 141;

        public const short Command142 = 142;

        public const short Command143 = 143;

        public const short Command144 = 144;

        public const short Command145 = 145;

        public const short Command146 = 146;

        public const short Command147 = 147;

        public const short Command148 = 148;

        public const short Command149 = 149;

        public const short Command150 = 150;

        public const short Command151 = 151;

        public const short Command152 = 152;

        public const short Command153 = 153;

        public const short Command154 = 154;

        public const short Command155 = 155;

        public const short Command156 = 156;

        public const short Command157 = 157;

        public const short Command158 = 158;

        public const short Command159 = 159;

        public const short Command160 = 160;

        public const short Command161 = 161;

        public const short Command162 = 162;

        public const short Command163 = 163;

        public const short Command164 = 164;

        public const short Command165 = 165;

        public const short Command166 = 166;

        public const short Command167 = 167;

        public const short Command168 = 168;

        public const short Command169 = 169;

        public const short Command170 = 170;

        public const short Command171 = 171;

        public const short Command172 = 172;

        public const short Command173 = 173;

        public const short Command174 = 174;

        public const short Command175 = 175;

        public const short Command176 = 176;

        public const short Command177 = 177;

        public const short Command178 = 178;

        public const short Command179 = 179;

        public const short Command180 = 180;

        public const short Command181 = 181;

        public const short Command182 = 182;

        public const short Command183 = 183;

        public const short Command184 = 184;

        public const short Command185 = 185;

        public const short Command186 = 186;

        public const short Command187 = 187;

        public const short Command188 = 188;

        public const short Command189 = 189;

        public const short Command190 = 190;

        public const short Command191 = 191;

        public const short Command192 = 192;

        /// <summary>
        /// After 193 the next value is 204, so 194 through 203 have no constant.
        /// </summary>
        public const short Command193 = 193;

        public const short Command204 = 204;

        public const short Command205 = 205;

        /// <summary>
        /// 207 is skipped between Command206 and Command208.
        /// </summary>
        public const short Command206 = 206;

        public const short Command208 = 208;

        public const short Command209 = 209;

        public const short Command210 = 210;

        public const short Command211 = 211;

        public const short Command212 = 212;

        public const short Command213 = 213;

        public const short Command214 = 214;

        /// <summary>
        /// Declaration order stops being numeric here. 228 sits between 214 and 216, 215 has no
        /// constant, and 228 does not appear again later, so reading the list top to bottom does
        /// not give sorted values.
        /// </summary>
        public const short Command228 = 228;

        public const short Command216 = 216;

        public const short Command217 = 217;

        public const short Command218 = 218;

        /// <summary>
        /// 223 is listed before 221 and 222, and 219 and 220 follow after them. The order of
        /// declarations has no effect on any value.
        /// </summary>
        public const short Command223 = 223;

        public const short Command221 = 221;

        public const short Command222 = 222;

        public const short Command219 = 219;

        public const short Command220 = 220;

        /// <summary>
        /// 224 has no constant. Because 228 was declared earlier, this group runs 225 to 227 and
        /// then jumps to 229.
        /// </summary>
        public const short Command225 = 225;

        public const short Command226 = 226;

        public const short Command227 = 227;

        public const short Command229 = 229;

        public const short Command230 = 230;

        public const short Command231 = 231;

        public const short Command232 = 232;

        public const short Command233 = 233;

        public const short Command234 = 234;

        public const short Command235 = 235;

        public const short Command236 = 236;

        public const short Command237 = 237;

        /// <summary>
        /// 239 is skipped between Command238 and Command240.
        /// </summary>
        public const short Command238 = 238;

        public const short Command240 = 240;

        public const short Command241 = 241;

        public const short Command242 = 242;

        public const short Command243 = 243;

        public const short Command244 = 244;

        public const short Command245 = 245;

        public const short Command246 = 246;

        public const short Command247 = 247;

        public const short Command248 = 248;

        public const short Command249 = 249;

        public const short Command250 = 250;

        public const short Command251 = 251;

        public const short Command252 = 252;

        /// <summary>
        /// After 253 the next value is 256, so 254 and 255 have no constant.
        /// </summary>
        public const short Command253 = 253;

        /// <summary>
        /// From 256 the values run without a gap to 278.
        /// </summary>
        public const short Command256 = 256;

        public const short Command257 = 257;

        public const short Command258 = 258;

        public const short Command259 = 259;

        public const short Command260 = 260;

        public const short Command261 = 261;

        public const short Command262 = 262;

        public const short Command263 = 263;

        public const short Command264 = 264;

        public const short Command265 = 265;

        public const short Command266 = 266;

        public const short Command267 = 267;

        public const short Command268 = 268;

        public const short Command269 = 269;

        public const short Command270 = 270;

        public const short Command271 = 271;

        public const short Command272 = 272;

        public const short Command273 = 273;

        public const short Command274 = 274;

        public const short Command275 = 275;

        public const short Command276 = 276;

        public const short Command277 = 277;

        public const short Command278 = 278;

        /// <summary>
        /// 279 is skipped. After Command280 the values jump to 288, leaving 281 through 287
        /// unnamed.
        /// </summary>
        public const short Command280 = 280;

        /// <summary>
        /// From 288 the values again run without a gap, ending at 301.
        /// </summary>
        public const short Command288 = 288;

        public const short Command289 = 289;

        public const short Command290 = 290;

        public const short Command291 = 291;

        public const short Command292 = 292;

        public const short Command293 = 293;

        public const short Command294 = 294;

        public const short Command295 = 295;

        public const short Command296 = 296;

        public const short Command297 = 297;

        public const short Command298 = 298;

        public const short Command299 = 299;

        public const short Command300 = 300;

        /// <summary>
        /// 301 is the highest value in the low range. Any new constant must fit in a short, whose
        /// maximum is 32767, and a larger literal does not compile without a cast.
        /// </summary>
        public const short Command301 = 301;
    }
}
