/*
 * Integer constants in runs that restart their numbering: 1 to 4, then 0, 1, 10 and 20, then 1 to
 * 6, 0 to 5, 1 to 4 and 0 to 3. Being const, each value is copied into calling code when that code
 * compiles, so callers in other assemblies keep an old value until they are rebuilt.
 */
namespace QuavaVan
{
	public static class CharacterFaceData
	{
		public const int bid = 1;
		public const int bie = 2;
		public const int bif = 3;
		public const int big = 4;
		public const int bih = 0;
		public const int bii = 1;
		public const int bij = 10;
		public const int bik = 20;
		public const int bil = 1;
		public const int bim = 2;
		public const int bin = 3;
		public const int bio = 4;
		public const int bip = 5;
		public const int biq = 6;
		public const int bir = 0;
		public const int bis = 1;
		public const int bit = 2;
		public const int biu = 3;
		public const int biv = 4;
		public const int biw = 5;
		public const int bix = 1;
		public const int biy = 2;
		public const int biz = 3;
		public const int bja = 4;
		public const int bjb = 0;
		public const int bjc = 1;
		public const int bjd = 2;
		public const int bje = 3;
	}
} // namespace QuavaVan
