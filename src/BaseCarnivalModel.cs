/*
 * Base for the carnival scene models: Update runs whichever action a subclass registered in
 * updateDic under the current state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
	public class BaseCarnivalModel
	{
		protected int state;

		protected Dictionary<int, Action> updateDic = new Dictionary<int, Action>();

		public BaseCarnivalModel(Transform rootTf)
		{
		}

		public virtual void Update()
		{
			if (this.updateDic != null)
			{
				this.updateDic[this.state]();
			}
		}

		public virtual void ModelInit()
		{
		}
	}
}
