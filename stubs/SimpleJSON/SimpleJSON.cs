// Stand-in for the SimpleJSON library: a JSON parser and writer with the node tree, indexers and As* conversions that src/ uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    /// <summary>
    /// One value of a JSON tree. Indexing a key or index that is not there gives a node that equals
    /// null, reads as empty / 0 / false, and joins the tree when something is assigned to it.
    /// </summary>
    public abstract class JSONNode
    {
        public virtual JSONNode this[string key] { get { return new JSONLazyCreator(null); } set { } }

        /// <summary>
        /// In this stub, an index into an array can only be read, and an array only grows through
        /// Add. SimpleJSON's JSONNode and JSONArray also let a value be assigned by index.
        /// </summary>
        public virtual JSONNode this[int index] { get { return new JSONLazyCreator(null); } }

        public virtual string Value { get { return string.Empty; } }

        public virtual int Count { get { return 0; } }

        public virtual void Add(string key, JSONNode item) { }

        public void Add(JSONNode item) { Add(null, item); }

        public virtual bool ContainsKey(string key) { return false; }

        /// <summary>The value as a number; text that is no number gives 0. Setting it makes the value that number.</summary>
        public int AsInt
        {
            get
            {
                if (int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
                double d;
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
            }
            set { SetNumber(value.ToString(CultureInfo.InvariantCulture)); }
        }

        public float AsFloat
        {
            get { return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f; }
            set { SetNumber(value.ToString("R", CultureInfo.InvariantCulture)); }
        }

        /// <summary>An object or array keeps its children: only a single value becomes the number.</summary>
        internal virtual void SetNumber(string text) { }

        /// <summary>"true" or "false"; otherwise any text but "" and "0" counts as true.</summary>
        public bool AsBool
        {
            // In this stub, "0" reads as false and AsBool has no setter. In SimpleJSON, any
            // non-empty text that is not "true" or "false" reads as true, "0" included, and AsBool
            // can be assigned.
            get
            {
                if (bool.TryParse(Value, out bool b)) return b;
                return !string.IsNullOrEmpty(Value) && Value != "0";
            }
        }

        public JSONClass AsObject { get { return this as JSONClass; } }

        public static implicit operator JSONNode(string s) { return new JSONData(s); }

        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

        public static bool operator ==(JSONNode a, object b)
        {
            bool aNull = ReferenceEquals(a, null) || a is JSONLazyCreator;
            bool bNull = b == null || b is JSONLazyCreator;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b) { return !(a == b); }

        public override bool Equals(object obj) { return this == obj; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        internal abstract void Write(StringBuilder sb);

        internal static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }

    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> list = new List<JSONNode>();

        public override JSONNode this[int index]
        {
            get { return index < 0 || index >= list.Count ? new JSONLazyCreator(null) : list[index]; }
        }

        public override int Count { get { return list.Count; } }

        public override void Add(string key, JSONNode item) { list.Add(item); }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0) sb.Append(',');
                list[i].Write(sb);
            }
            sb.Append(']');
        }
    }

    public class JSONClass : JSONNode
    {
        private readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

        private int IndexOf(string key)
        {
            for (int i = 0; i < items.Count; i++)
                if (items[i].Key == key) return i;
            return -1;
        }

        public override JSONNode this[string key]
        {
            get
            {
                int i = IndexOf(key);
                return i < 0 ? new JSONLazyCreator(this, key) : items[i].Value;
            }
            set { Add(key, value); }
        }

        public override JSONNode this[int index]
        {
            get { return index < 0 || index >= items.Count ? new JSONLazyCreator(null) : items[index].Value; }
        }

        public override int Count { get { return items.Count; } }

        public override bool ContainsKey(string key) { return IndexOf(key) >= 0; }

        /// <summary>A key already there gets the new value; a null key adds under a new unique one.</summary>
        public override void Add(string key, JSONNode item)
        {
            if (key == null) key = Guid.NewGuid().ToString();
            int i = IndexOf(key);
            if (i >= 0) items[i] = new KeyValuePair<string, JSONNode>(key, item);
            else items.Add(new KeyValuePair<string, JSONNode>(key, item));
        }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0) sb.Append(',');
                WriteString(sb, items[i].Key);
                sb.Append(':');
                items[i].Value.Write(sb);
            }
            sb.Append('}');
        }
    }

    /// <summary>A string, number, boolean or null value, kept as its text.</summary>
    public class JSONData : JSONNode
    {
        private string data;
        private bool quoted;

        public JSONData(string value) { data = value; quoted = true; }

        public JSONData(int value) { data = value.ToString(CultureInfo.InvariantCulture); }

        internal JSONData(string value, bool quoted) { data = value; this.quoted = quoted; }

        public override string Value { get { return data; } }

        internal override void SetNumber(string text)
        {
            data = text;
            quoted = false;
        }

        internal override void Write(StringBuilder sb)
        {
            if (data == null) sb.Append("null");
            else if (quoted) WriteString(sb, data);
            else sb.Append(data);
        }
    }

    /// <summary>Stands where a key or index is missing; joins its parent once given a value.</summary>
    internal class JSONLazyCreator : JSONNode
    {
        private JSONNode parent;
        private readonly string key;

        public JSONLazyCreator(JSONNode parent) { this.parent = parent; }

        public JSONLazyCreator(JSONNode parent, string key) { this.parent = parent; this.key = key; }

        private void Set(JSONNode value)
        {
            if (ReferenceEquals(parent, null)) return;
            parent.Add(key, value);
            parent = null;
        }

        public override JSONNode this[string key]
        {
            get { return new JSONLazyCreator(this, key); }
            set { JSONClass c = new JSONClass(); c.Add(key, value); Set(c); }
        }

        public override void Add(string key, JSONNode item)
        {
            JSONNode node;
            if (key == null) node = new JSONArray();
            else node = new JSONClass();
            node.Add(key, item);
            Set(node);
        }

        internal override void SetNumber(string text) { Set(new JSONData(text, false)); }

        internal override void Write(StringBuilder sb) { sb.Append("null"); }
    }

    public static class JSON
    {
        /// <summary>The tree of a JSON text (comments allowed); null for an empty text; a FormatException for bad text.</summary>
        public static JSONNode Parse(string json) { return new JSONParser(json).ParseDocument(); }
    }

    internal class JSONParser
    {
        private readonly string s;
        private int pos;

        public JSONParser(string text) { s = text ?? string.Empty; }

        public JSONNode ParseDocument()
        {
            SkipSpace();
            if (pos >= s.Length) return null;
            JSONNode node = ParseValue();
            SkipSpace();
            if (pos < s.Length) throw Error("text after the end of the JSON value");
            return node;
        }

        private Exception Error(string what) { return new FormatException("JSON parse error at " + pos + ": " + what); }

        private void SkipSpace()
        {
            while (pos < s.Length)
            {
                char c = s[pos];
                if (char.IsWhiteSpace(c) || c == '\uFEFF') pos++;
                else if (c == '/' && pos + 1 < s.Length && s[pos + 1] == '/')
                {
                    while (pos < s.Length && s[pos] != '\n') pos++;
                }
                else if (c == '/' && pos + 1 < s.Length && s[pos + 1] == '*')
                {
                    int end = s.IndexOf("*/", pos + 2, StringComparison.Ordinal);
                    pos = end < 0 ? s.Length : end + 2;
                }
                else break;
            }
        }

        private JSONNode ParseValue()
        {
            SkipSpace();
            if (pos >= s.Length) throw Error("unexpected end");
            char c = s[pos];
            if (c == '{') return ParseObject();
            if (c == '[') return ParseArray();
            if (c == '"' || c == '\'') return new JSONData(ParseString(), true);
            int start = pos;
            while (pos < s.Length && ",:]}".IndexOf(s[pos]) < 0 && !char.IsWhiteSpace(s[pos])) pos++;
            if (pos == start) throw Error("value expected");
            string token = s.Substring(start, pos - start);
            if (token == "null") return new JSONData(null, false);
            return new JSONData(token, false);
        }

        private JSONClass ParseObject()
        {
            JSONClass obj = new JSONClass();
            pos++;
            SkipSpace();
            if (pos < s.Length && s[pos] == '}') { pos++; return obj; }
            while (true)
            {
                SkipSpace();
                if (pos >= s.Length) throw Error("unterminated object");
                string key;
                if (s[pos] == '"' || s[pos] == '\'') key = ParseString();
                else
                {
                    int start = pos;
                    while (pos < s.Length && s[pos] != ':' && !char.IsWhiteSpace(s[pos])) pos++;
                    key = s.Substring(start, pos - start);
                }
                SkipSpace();
                if (pos >= s.Length || s[pos] != ':') throw Error("':' expected");
                pos++;
                obj.Add(key, ParseValue());
                SkipSpace();
                if (pos >= s.Length) throw Error("unterminated object");
                if (s[pos] == ',') { pos++; SkipSpace(); if (pos < s.Length && s[pos] == '}') { pos++; return obj; } continue; }
                if (s[pos] == '}') { pos++; return obj; }
                throw Error("',' or '}' expected");
            }
        }

        private JSONArray ParseArray()
        {
            JSONArray arr = new JSONArray();
            pos++;
            SkipSpace();
            if (pos < s.Length && s[pos] == ']') { pos++; return arr; }
            while (true)
            {
                arr.Add(ParseValue());
                SkipSpace();
                if (pos >= s.Length) throw Error("unterminated array");
                if (s[pos] == ',') { pos++; SkipSpace(); if (pos < s.Length && s[pos] == ']') { pos++; return arr; } continue; }
                if (s[pos] == ']') { pos++; return arr; }
                throw Error("',' or ']' expected");
            }
        }

        private string ParseString()
        {
            char quote = s[pos++];
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                if (pos >= s.Length) throw Error("unterminated string");
                char c = s[pos++];
                if (c == quote) return sb.ToString();
                if (c != '\\') { sb.Append(c); continue; }
                if (pos >= s.Length) throw Error("unterminated string");
                char e = s[pos++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        if (pos + 4 > s.Length) throw Error("bad \\u escape");
                        sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        pos += 4;
                        break;
                    default: sb.Append(e); break;
                }
            }
        }
    }
}
