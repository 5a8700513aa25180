/*
 * Reuses the windmill environment unchanged for scene ID 29.
 */
namespace QuavaVan {
    public class Scene29Environment : Scene27Environment {
        public Scene29Environment(BasicCamera camera, UnityEngine.Transform root) : base(camera, root) {
        }
    }
}
