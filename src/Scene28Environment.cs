/*
 * Reuses the windmill environment unchanged for scene ID 28.
 */
namespace QuavaVan {
    public class Scene28Environment : Scene27Environment {
        public Scene28Environment(BasicCamera camera, UnityEngine.Transform root) : base(camera, root) {
        }
    }
}
