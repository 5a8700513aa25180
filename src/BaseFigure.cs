/*
 * Builds a textured quad on the HUD layer for a sprite and tears it down again. The constructor
 * creates the object and lets ReSetTexture2dParam put the sprite and an alpha texture on its
 * material. It then sizes a four-vertex mesh from the requested size or the loaded texture's size.
 * DestroyFigure releases the mesh, the material, any 1x1 alpha texture made here and the object,
 * and SetFigureDepthInvariable moves the figure in depth while handing back the old depth.
 */
using UnityEngine;

namespace QuavaVan
{
    public class BaseFigure
    {
        /// <summary>
        /// The figure's object; DestroyFigure tests it with Unity's object truth check, which is
        /// false once the object has been destroyed.
        /// </summary>
        private GameObject _go;
        /// <summary>
        /// Set only when ReSetTexture2dParam has to make a 1x1 black alpha texture, so
        /// DestroyFigure frees just a texture this figure created.
        /// </summary>
        private Texture2D _alphaTexture;

        public BaseFigure(string spriteName, int width = 0, int height = 0)
        {
            _go = new GameObject("Figure");
            MeshFilter mesh = _go.AddComponent<MeshFilter>();
            MeshRenderer renderer = _go.AddComponent<MeshRenderer>();
            // Reading renderer.material gives this renderer its own material instance; the
            // textures below go onto that instance, and DestroyFigure destroys it.
            _go.renderer.material.shader = Shader.Find("lanraRa/Both Side UI Vertex Lit");
            _go.layer = LayerMask.NameToLayer("HUDLayer");

            // Textures go on before the size is read, because a zero width or height is filled in
            // from the main texture.
            ReSetTexture2dParam(spriteName);

            Texture2D texture = _go.renderer.material.mainTexture as Texture2D;
            // With no main texture no mesh is built, and the MeshFilter stays empty.
            if (texture != null)
            {
                // Zero means take the texture's own size: width 0 on a 256x128 texture gives 256.
                width = width != 0 ? width : texture.width;
                height = height != 0 ? height : texture.height;
                Vector3[] vertices = new Vector3[4];
                Vector3[] normals = new Vector3[4];
                Vector2[] uv = new Vector2[4]; //texture
                int[] triangleIndice = new int[6];

                //顶点设置
                MeshFilter meshFilter = _go.GetComponent<MeshFilter>();

                // Integer halves keep the quad exactly width wide even when the width is odd:
                // width 5 gives -5/2 = -2 and 5 - 2 = 3, a span from -2 to 3.
                vertices[0] = new Vector3(-width / 2, -height / 2, 0); //中心点始终在正中心
                vertices[1] = new Vector3(width - width / 2, -height / 2, 0);
                vertices[2] = new Vector3(-width / 2, height - height / 2, 0);
                vertices[3] = new Vector3(width - width / 2, height - height / 2, 0);

                for (int index = 0; index < normals.Length; index++)
                {
                    // All four normals face +z.
                    normals[index] = Vector3.forward;
                }

                // Each vertex maps to the matching texture corner, so the whole texture covers the
                // quad once.
                uv[0] = new Vector2(0, 0);
                uv[1] = new Vector2(1, 0);
                uv[2] = new Vector2(0, 1);
                uv[3] = new Vector2(1, 1);

                // The two triangles share the 0-3 diagonal: bottom-left, top-left, top-right, then
                // bottom-left, top-right, bottom-right.
                triangleIndice[0] = 0;
                triangleIndice[1] = 2;
                triangleIndice[2] = 3;
                triangleIndice[3] = 0;
                triangleIndice[4] = 3;
                triangleIndice[5] = 1;

                //生成网格
                Mesh mesh1 = new Mesh();
                mesh1.vertices = vertices;
                mesh1.triangles = triangleIndice;
                mesh1.uv = uv;
                mesh1.normals = normals;
                meshFilter.mesh = mesh1;
            }
        }

        public void ReSetTexture2dParam(string spriteName)
        {
            // The main texture comes from the sprite name; the alpha lookup uses the name
            // GeneralUIHelper.TextureAlphaAppend derives from it.
            GCTools.Instance().Alloc2dMaterialTexture(_go.renderer.material, "_MainTex", spriteName, null);

            string alphaTextureName = GeneralUIHelper.TextureAlphaAppend(spriteName);
            // There are three cases. If the alpha texture is cached, it is used. If neither it nor
            // the sprite is cached, a 1x1 black texture is made and set. If only the sprite is
            // cached, _AlphaTex is left as it is.
            if (AssetBundleManager.GetInstance().LoadUITextureFromCache(alphaTextureName) == null)
            {
                if (AssetBundleManager.GetInstance().LoadUITextureFromCache(spriteName) == null)
                {
                    Texture2D texture = new Texture2D(1, 1);
                    texture.SetPixel(0, 0, Color.black);
                    texture.Apply();

                    GCTools.Instance().Alloc2dMaterialTexture(_go.renderer.material, "_AlphaTex", alphaTextureName, texture);
                    _alphaTexture = texture;
                }
            }
            else
            {
                if (AssetBundleManager.GetInstance().LoadUITextureFromCache(alphaTextureName) != null)
                {
                    GCTools.Instance().Alloc2dMaterialTexture(_go.renderer.material, "_AlphaTex", alphaTextureName, null);
                }
            }
        }

        public void DestroyFigure()
        {
            // The figure's own mesh, material and 1x1 alpha texture are not freed with its object.
            // The map page calls this again on a figure already destroyed.
            if (_go)
            {
                // The mesh and material are looked up only while the object is alive, since Unity
                // treats a destroyed object as false.
                GameObject.Destroy(_go.GetComponent<MeshFilter>().mesh);
                GameObject.Destroy(_go.renderer.material);
            }
            // Frees the 1x1 alpha texture only if this figure made one.
            GameObject.Destroy(_alphaTexture);
            GameObject.Destroy(_go);
        }

        public Transform GetTransform()
        {
            return _go.transform;
        }

        public GameObject GetGameObject()
        {
            return this._go;
        }

        // The screens call these under other names.
        public Transform arvq() { return GetTransform(); }
        public Transform getTransform() { return GetTransform(); }
        public Transform GetObject() { return GetTransform(); }
        public Transform go { get { return GetTransform(); } }
		
		/// <summary>
		/// Sets the world z to depth and returns the previous z, so the caller can put it back
		/// later.
		/// </summary>
		public float SetFigureDepthInvariable(float depth) 
        {
            float tmpPos = this.GetTransform().position.z;
            this.GetTransform().SetPositionZ(depth);

            return tmpPos;
        }
    }
}
