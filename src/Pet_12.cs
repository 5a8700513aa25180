using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The second form of the feather pet: Pet_11's feathers, blood orbs and tornado, with its own
	/// model and animator states; its keyframes come through MonoPet12Scripts.
	/// </summary>
	public class Pet_12 : Pet_11
	{
		public Pet_12(GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner) : base(model, petId, posIndex, isClone, level, owner)
		{
		}
	}
}
