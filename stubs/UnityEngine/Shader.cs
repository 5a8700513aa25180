// Stand-in for the engine's Shader: a named shader that draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> byName = new Dictionary<string, Shader>();

        // The shaders live with the missing art, so each name asked for gets one shader, kept for later finds.
        public static Shader Find(string name)
        {
            if (name == null) return null;
            if (!byName.TryGetValue(name, out Shader shader) || shader == null)
            {
                shader = new Shader();
                shader.name = name;
                byName[name] = shader;
            }
            return shader;
        }
    }
}
