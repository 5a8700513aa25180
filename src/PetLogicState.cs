/*
 * Pairs an integer state id with the Action to run and a canStateTransitId that defaults to zero.
 */
using System;

namespace QuavaVan
{
	public class PetLogicState
	{
		public int stateId;
		public Action stateAction;
		public int canStateTransitId;

		public PetLogicState(int stateId, Action stateAction, int canStateTransitId = 0)
		{
			this.stateId = stateId;
			this.stateAction = stateAction;
			this.canStateTransitId = canStateTransitId;
		}
	}
}
