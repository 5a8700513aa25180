/*
 * Spins every object tagged "Windmill" that exists when the environment is built. Each starts at a
 * random rotY of 0 to 358, since the int Range excludes 359, then adds 180 degrees per second
 * through addRotY. Destroy empties the list and sets it to null, so Update must not run
 * afterwards.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace QuavaVan {
	public class Scene27Environment : BaseEnvironment {

		private List<GameObject> _windmillList;
		
		private float _windmillVelocity = 180f;

		public Scene27Environment(BasicCamera camera, Transform root) : base(camera, root) { 
			//备注：没有含Windmill标签的物体的话，会返回一个空列表
			this._windmillList = new List<GameObject>();
			this._windmillList.AddRange(GameObject.FindGameObjectsWithTag("Windmill"));

			for (int i = 0; i < this._windmillList.Count; i++) {
				this._windmillList[i].transform.rotY(UnityEngine.Random.Range(0, 359));
			}
		}

		public override void Update() {

			for (int i = 0; i < this._windmillList.Count; i++) {

				this._windmillList[i].transform.addRotY(this._windmillVelocity * Time.deltaTime);

			}

		}

		public override void Destroy() {

			this._windmillList.Clear();
			this._windmillList = null;
		}
    }
}
