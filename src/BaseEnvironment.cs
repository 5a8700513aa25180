/*
 * Base class for per-scene effects. Each environment keeps the game camera and scene root it was
 * built with, and each subclass must supply its own per-frame Update and Destroy. The static
 * factory maps a scene ID to a subclass and returns null when the ID has no environment, so
 * callers must check the result for null.
 */
using UnityEngine;


namespace QuavaVan {
	public abstract class BaseEnvironment {

        //游戏相机对象
        protected BasicCamera _camera;

        //ROOT BASE场景对象
        protected Transform _root;

        protected Transform vpp { get { return _root; } }

        //abstract强制子类继承
        public abstract void Update();
        public abstract void Destroy();

        public BaseEnvironment(BasicCamera camera, Transform root) {
            this._camera = camera;
            this._root = root;
        }

        //根据场景ID创建对应的场景环境 没有对应环境时返回null
        public static BaseEnvironment createEnvironment(int type, BasicCamera camera, Transform root) {
            BaseEnvironment res = null;
            switch (type) {
			case 27:
				res = new Scene27Environment(camera, root);
				break;
			case 28:
				res = new Scene28Environment(camera, root);
				break;
			case 29:
				res = new Scene29Environment(camera, root);
				break;
			// IDs 30 and 31 fall through together and leave res null, the same result as an
			// unknown ID.
			case 30:
			case 31:
				break;
			case 32:
				res = new Scene32Environment(camera, root);
				break;
			case 16:
				res = new Scene16Environment(camera, root);
				break;
			default:
				break;
            }
            return res;
        }

		
	}
}
