using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The second form of the fire pet: Pet_22's balls, chains and wind, with its own model and
	/// animator states; its keyframes come through MonoPet23Scripts, which calls the same events.
	/// </summary>
	public class Pet_23 : Pet_22
	{
		public Pet_23(GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner) : base(model, petId, posIndex, isClone, level, owner)
		{
		}
	}
}
