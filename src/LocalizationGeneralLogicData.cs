/*
 * Loads the localized text table into a map from numeric id to string and serves lookups, with
 * markup turned into color tags or text wrapped to a width. LoadTextMap must run first: until then
 * GetText returns the fixed placeholder "TextMap Not Load", and ids absent from the table give an
 * empty string. GlobalVars.aty chooses the language column. Each entry gets its "#!ALB(n)" width
 * wrapping or its "#n" line breaks applied once at load time. The one-line members at the end
 * forward to GetText, ParseTextKey, WrapText, ReplacePattern and the other helpers.
 */
using System.Collections;
using System.Text.RegularExpressions;
using System.Globalization;
using UnityEngine;

namespace QuavaVan
{
    public class LocalizationGeneralLogicData
    {
        public const string TextMapPath = "Data/TextMap";

        public const string TextKeyPrefix = "TEXT";
        public const string NullText = "NULL";

        /// <summary>
        /// Keys are ints boxed by the Hashtable, so lookups by int id find the entries LoadTextMap
        /// stored through int.Parse.
        /// </summary>
        private static Hashtable textMap;

        public static string GetText(int textId)
        {
            string text = "TextMap Not Load";
            if (textMap != null)
            {
                text = !textMap.Contains(textId) ? string.Empty : textMap[textId] as string;
            }
            return text;
        }

        public static string GetUIText(int textId)
        {
            string text = GetText(textId);
            // @( ... @) and #( ... #) spans become bracketed color tags closed by [-], each color
            // coming from CommonMenuUIData.jkq. For example, "Get #(100#)" becomes "Get
            // [c]100[-]", with c the jkq(jjs) result.
            text = text.Replace("@(", string.Format("[{0}]", CommonMenuUIData.jkq(CommonMenuUIData.jjp)));
            text = text.Replace("@)", "[-]");
            text = text.Replace("#(", string.Format("[{0}]", CommonMenuUIData.jkq(CommonMenuUIData.jjs)));
            text = text.Replace("#)", "[-]");
            return text;
        }

        public static string GetRichText(int textId)
        {
            string text = GetText(textId);
            // Only the #( ... #) markers become Unity rich-text color tags; any @( or @) markers
            // remain in the text.
            text = text.Replace("#(", string.Format("<color=#{0}>", CommonMenuUIData.jkq(CommonMenuUIData.jjs)));
            text = text.Replace("#)", "</color>");
            return text;
        }

        /// <summary>
        /// Turns a key like "TEXT1024" into 1024. A key that does not start with TEXT throws
        /// InvalidStateException, and non-digit text after the prefix makes int.Parse throw.
        /// </summary>
        public static int ParseTextKey(string key)
        {
            if (key.IndexOf("TEXT") == 0)
            {
                return int.Parse(key.Substring("TEXT".Length));
            }
            throw new MoleExceptions.InvalidStateException();
        }

        public static void LoadTextMap()
        {
            // The map is replaced before the language check below. An unsupported language
            // therefore leaves an empty map, and later lookups return empty strings instead of the
            // placeholder.
            textMap = new Hashtable();
            TextAsset asset = AssetBundleData.aaj("Data/TextMap") as TextAsset;
            string[] lines = asset.text.Split("\n"[0]);
            int lastLine = lines.Length - 1;
            int column = 0;
            // Languages 0 to 4 use columns 1 to 5; column 0 holds the id.
            switch (GlobalVars.aty)
            {
                case 0:
                    column = 1;
                    break;
                case 1:
                    column = 2;
                    break;
                case 2:
                    column = 3;
                    break;
                case 3:
                    column = 4;
                    break;
                case 4:
                    column = 5;
                    break;
                default:
                    throw new MoleExceptions.InvalidStateException();
            }
            Regex lineBreakPattern = new Regex("#n");
            // \G pins the match to the start position, so only an "#!ALB(n)" at the very start of
            // the entry counts. "#!ALB()" with no digits makes int.Parse throw.
            Regex autoBreakPattern = new Regex("\\G#!ALB\\((\\d*)\\)");
            for (int lineIndex = 1; lineIndex <= lastLine; lineIndex++)
            {
                string[] fields = lines[lineIndex].Split("\t"[0]);
                if (fields.Length < 1 || fields[0].Length < 1)
                {
                    continue;
                }
                for (int fieldIndex = 0; fieldIndex < fields.Length; fieldIndex++)
                {
                    if (fields[fieldIndex] != null)
                    {
                        // A field opening with a double quote loses its first and last characters,
                        // so "\"A, B\"" is stored as A, B; quotes inside are left alone.
                        if (fields[fieldIndex].Length > 0 && fields[fieldIndex][0] == '"')
                        {
                            fields[fieldIndex] = fields[fieldIndex].Substring(1, fields[fieldIndex].Length - 2);
                        }
                    }
                }
                // Every non-empty row must have the chosen language column, or this index throws.
                Match match = autoBreakPattern.Match(fields[column], 0);
                if (match.Success)
                {
                    int lineWidth = int.Parse(match.Groups[1].Value);
                    // The width prefix and #n are handled one or the other. In an auto-wrapped
                    // entry, #n stays as literal characters, which WrapText counts as two narrow
                    // characters.
                    fields[column] = WrapText(fields[column].Substring(match.Length), lineWidth);
                }
                else if (lineBreakPattern.IsMatch(fields[column]))
                {
                    fields[column] = lineBreakPattern.Replace(fields[column], "\n");
                }
                // A repeated id overwrites the earlier row.
                textMap[int.Parse(fields[0])] = fields[column];
            }
            return;
        }

        public static string GetWrappedText(int textId, int lineWidth)
        {
            return WrapText(GetText(textId), lineWidth);
        }

        /// <summary>
        /// Counts width units: ASCII characters count 1, OtherLetter and other non-ASCII characters
        /// 2, a #d marker 4 and a #d% marker 6, each marker kept whole. When a unit would take the
        /// line over lineWidth, a newline goes in before it and the new line starts with that
        /// unit's width. With lineWidth 5, "abcdefg" reaches 6 at f, so the result is "abcde\nfg".
        /// A lineWidth below 1 returns the text unchanged.
        /// </summary>
        public static string WrapText(string text, int lineWidth)
        {
            if (lineWidth < 1)
            {
                return text;
            }
            int width = 0;
            string result = text;
            Regex digitPattern = new Regex("\\G#(\\d)");
            Regex percentPattern = new Regex("\\G#(\\d)%");
            int index = 0;
            while (index < result.Length)
            {
                int step = 0;
                int charWidth = 0;
                if (result[index] == '#')
                {
                    Match percentMatch = percentPattern.Match(result, index);
                    if (percentMatch.Success)
                    {
                        step = percentMatch.Length;
                        charWidth = 6;
                    }
                    else
                    {
                        Match digitMatch = digitPattern.Match(result, index);
                        if (digitMatch.Success)
                        {
                            step = digitMatch.Length;
                            charWidth = 4;
                        }
                        else
                        {
                            step = 1;
                            charWidth = 1;
                        }
                    }
                }
                else if (char.GetUnicodeCategory(result, index) == UnicodeCategory.OtherLetter)
                {
                    step = 1;
                    charWidth = 2;
                }
                else
                {
                    // A surrogate pair counts as 2 and is passed over without the width check, so
                    // any break comes at the next character.
                    if (char.GetUnicodeCategory(result, index) == UnicodeCategory.Surrogate)
                    {
                        index += 2;
                        width += 2;
                        continue;
                    }
                    step = 1;
                    if (result[index] < 128)
                    {
                        charWidth = 1;
                    }
                    else
                    {
                        charWidth = 2;
                    }
                }
                width += charWidth;
                // Newlines already in the text count as one unit and do not reset width.
                if (width > lineWidth)
                {
                    result = result.Insert(index, "\n");
                    // Moves past both the inserted newline and the unit just counted.
                    index += 1 + step;
                    width = charWidth;
                }
                else
                {
                    index += step;
                }
            }
            return result;
        }

        public static string ReplaceLineBreaks(string text)
        {
            // Turns every #n into a newline; nothing else is changed.
            Regex lineBreakPattern = new Regex("#n");
            if (lineBreakPattern.IsMatch(text))
            {
                text = lineBreakPattern.Replace(text, "\n");
            }
            return text;
        }

        /// <summary>
        /// Applies an "#!ALB(n)" prefix the way LoadTextMap does. Text without the prefix comes
        /// back as given, without #n conversion.
        /// </summary>
        public static string ApplyAutoLineBreak(string text)
        {
            Regex autoBreakPattern = new Regex("\\G#!ALB\\((\\d*)\\)");
            Match match = autoBreakPattern.Match(text, 0);
            if (match.Success)
            {
                int lineWidth = int.Parse(match.Groups[1].Value);
                text = WrapText(text.Substring(match.Length), lineWidth);
            }
            return text;
        }

        /// <summary>
        /// pattern is a regular expression, not literal text, so characters such as ( or . keep
        /// their regex meaning. A $ in the replacement follows Regex.Replace substitution rules.
        /// Null or empty text is returned as is.
        /// </summary>
        public static string ReplacePattern(string text, string pattern, string replacement)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            Regex regex = new Regex(pattern);
            if (regex.IsMatch(text))
            {
                text = regex.Replace(text, replacement);
            }
            return text;
        }

        public static string ReplacePattern(string text, string pattern, int value)
        {
            // The int is turned into its decimal text before the replacement.
            return ReplacePattern(text, pattern, string.Concat(string.Empty, value));
        }

        public static string ReplacePattern(int textId, string pattern, string replacement)
        {
            return ReplacePattern(GetText(textId), pattern, replacement);
        }

        public static string ReplacePattern(int textId, string pattern, int value)
        {
            return ReplacePattern(GetText(textId), pattern, string.Concat(string.Empty, value));
        }

        // The names callers use for the members above.
        public static string GetTextById(int textId) { return GetText(textId); }
        public static string GetContentById(int textId) { return GetText(textId); }
        public static int ParseTextId(string key) { return ParseTextKey(key); }
        public static string GetLocalizedTextContent(int textId) { return GetText(textId); }
        public static string GetTextFromID(int textId) { return GetText(textId); }
        public static string wvb(int textId) { return GetText(textId); }
        /// <summary>
        /// String keys go through ParseTextKey, so the same TEXT prefix rule and exceptions apply.
        /// </summary>
        public static string GetText(string key) { return GetText(ParseTextKey(key)); }
        public static string wvb(int textId, int lineWidth) { return GetWrappedText(textId, lineWidth); }
        public static string GetLocalizationDescription(int textId) { return GetText(textId); }
        public static string GetStringByKeyID(int textId) { return GetText(textId); }
        public static string Mark_CN(int textId) { return GetText(textId); }
        public static string GetLocalizationDescriptionLongText(int textId) { return GetText(textId); }
        public static string NameTextidx(int textId) { return GetText(textId); }
        public static string GetContentsData(int textId) { return GetText(textId); }
        public static string GetContentByString(int textId) { return GetText(textId); }
        /// <summary>
        /// This string overload applies the auto line-break prefix instead of looking anything up.
        /// </summary>
        public static string GetContentByString(string text) { return ApplyAutoLineBreak(text); }
        public static string GetTextV2(int textId) { return GetText(textId); }
        public static string ConfigLocalizationText(int textId) { return GetText(textId); }
        public static string GetContentsById(int textId) { return GetText(textId); }
        public static string GetTextByID(int textId) { return GetText(textId); }
        public static string GetLocalizedString(int textId) { return GetText(textId); }
        public static string GetStringWithId(int textId) { return GetText(textId); }
        public static string GetValueWithIndex(int textId) { return GetText(textId); }
        public static string GetStringByMapID(int textId) { return GetText(textId); }
        public static string GetTextContentByID(int textId) { return GetText(textId); }
        public static int GetID(string key) { return ParseTextKey(key); }
        /// <summary>
        /// Reloads the whole text map from the asset.
        /// </summary>
        public static void SetForceUpdateAsetBundles() { LoadTextMap(); }
        public static string GetTextContent(int textId) { return GetText(textId); }
        public static string wve(int textId) { return GetText(textId); }
        public static int wve(string key) { return ParseTextKey(key); }
        public static string GetTextString(int textId) { return GetText(textId); }
        // A boss's name is the name of the level it is fought in.
        public static int GetBossNameTextId(int bossId) { LevelMetaDataV2 level; return MapGeneralLogicDataV2.AllLevelMeta.TryGetValue(bossId, out level) && level != null ? level.zhj() : 0; }
        public static string GetStateDescription(int textId) { return GetText(textId); }
        public static int GetStateID(string key) { return ParseTextKey(key); }
        public static string GetShowText(int textId) { return GetText(textId); }
        public static string wvc(int textId) { return GetText(textId); }
        public static string getText(int textId) { return GetText(textId); }
        public static string GetStringWithNamedParameters(int textId, string pattern, string replacement) { return ReplacePattern(textId, pattern, replacement); }
        public static string GetStringWithNamedParameters(int textId, string pattern, int replacement) { return ReplacePattern(textId, pattern, string.Empty + replacement); }
        public static string GetLocString(int textId) { return GetText(textId); }
        public static string GetStringWithNamedStringParameters(int textId, string pattern, string replacement) { return ReplacePattern(textId, pattern, replacement); }
        public static string GetTextMapContentByID(int textId) { return GetText(textId); }
        public static string GetMultiLineContentById(int textId) { return GetText(textId); }
        public static string _get(int textId) { return GetText(textId); }
        public static string GetCurrentLocale(int textId) { return GetText(textId); }
        public static string GetUIContent(int textId) { return GetUIText(textId); }
        public static string GetString(int textId) { return GetText(textId); }
        public static string GetStringWithLineBreak(int textId) { return GetText(textId); }
        public static string GetTextReplaceInt(int textId, string pattern, int value) { return ReplacePattern(textId, pattern, value); }
        public static string GetTextReplaceString(int textId, string pattern, string replacement) { return ReplacePattern(textId, pattern, replacement); }
        public static string getTextForId(int textId) { return GetText(textId); }
        public static string GetTextFromId(int textId) { return GetText(textId); }
        public static string GetTextByIDOrDefault(int textId) { return GetText(textId); }
        public static string GetFormattedTextByIDOrDefault(int textId, string pattern, string replacement) { return ReplacePattern(textId, pattern, replacement); }
        /// <summary>
        /// Only #n breaks are converted here.
        /// </summary>
        public static string StringWithFormat(string text) { return ReplaceLineBreaks(text); }
        public static string GetStringByID(int textId) { return GetText(textId); }
        public static string GetTextWithID(int textId) { return GetText(textId); }
        public static string GetFormattedText_1_params(string text, string pattern, string replacement) { return ReplacePattern(text, pattern, replacement); }
        public static string GetReplacedString(int textId, string pattern, string replacement) { return ReplacePattern(textId, pattern, replacement); }
        public static string GetReplacedString(int textId, string pattern, int value) { return ReplacePattern(textId, pattern, value); }
        public static string GetStringByLoadedIndex(int textId) { return GetText(textId); }
        public static string GetReplacedText(int textId, string pattern, string replacement) { return ReplacePattern(textId, pattern, replacement); }
        public static string GetRealID(int textId) { return GetText(textId); }
        /// <summary>
        /// The looked-up text is the format string: "Lv.{0}" with 5 gives "Lv.5". Stray braces, or
        /// more placeholders than args, make string.Format throw FormatException.
        /// </summary>
        public static string wve(int textId, params object[] args) { return string.Format(GetText(textId), args); }
    }
}
