// Stand-in for the engine's Material: keeps its shader, colours, numbers and textures; draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private sealed class Properties
        {
            public Dictionary<string, Color> colors = new Dictionary<string, Color>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
            public Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
            public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
            public Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

            public Properties Copy() => new Properties
            {
                colors = new Dictionary<string, Color>(colors),
                floats = new Dictionary<string, float>(floats),
                vectors = new Dictionary<string, Vector4>(vectors),
                textures = new Dictionary<string, Texture>(textures),
                offsets = new Dictionary<string, Vector2>(offsets),
                scales = new Dictionary<string, Vector2>(scales),
            };
        }

        private Properties props = new Properties();
        // A copy made by Instantiate shares the properties until one of the two writes to them.
        private Material propsOwner;

        // A blank placeholder for missing art.
        internal Material() { propsOwner = this; }

        public Material(Shader shader) : this() { this.shader = shader; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            renderQueue = source.renderQueue;
            props = source.props.Copy();
            propsOwner = this;
        }

        private Properties Writable()
        {
            if (!ReferenceEquals(propsOwner, this)) { props = props.Copy(); propsOwner = this; }
            return props;
        }

        public Shader shader { get; set; }

        /// <summary>
        /// The queue starts at 2000 whatever the shader and changes only when set, unlike Unity,
        /// where a queue that was never set comes from the shader.
        /// </summary>
        public int renderQueue { get; set; } = 2000;

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        // Only what was set is known: the shader's own property list lives with the missing art.
        public bool HasProperty(string propertyName) =>
            props.colors.ContainsKey(propertyName) || props.floats.ContainsKey(propertyName) || props.vectors.ContainsKey(propertyName)
            || props.textures.ContainsKey(propertyName) || props.offsets.ContainsKey(propertyName) || props.scales.ContainsKey(propertyName);

        public void SetColor(string propertyName, Color color) { Writable().colors[propertyName] = color; }

        // A colour never set reads white, the usual default of a shader's colour property.
        public Color GetColor(string propertyName) => props.colors.TryGetValue(propertyName, out Color c) ? c : Color.white;

        public void SetFloat(string propertyName, float value) { Writable().floats[propertyName] = value; }

        public float GetFloat(string propertyName) => props.floats.TryGetValue(propertyName, out float f) ? f : 0f;

        public void SetVector(string propertyName, Vector4 vector) { Writable().vectors[propertyName] = vector; }

        public void SetTexture(string propertyName, Texture texture) { Writable().textures[propertyName] = texture; }

        public Texture GetTexture(string propertyName) => props.textures.TryGetValue(propertyName, out Texture t) ? t : null;

        public void SetTextureOffset(string propertyName, Vector2 offset) { Writable().offsets[propertyName] = offset; }

        public Vector2 GetTextureOffset(string propertyName) => props.offsets.TryGetValue(propertyName, out Vector2 o) ? o : Vector2.zero;

        public void SetTextureScale(string propertyName, Vector2 scale) { Writable().scales[propertyName] = scale; }
    }
}
