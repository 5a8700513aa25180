using UnityEngine;

namespace QuavaVan
{
	/// <summary>
	/// The second form of the fighter pet: Pet_18's strikes, combo and wave, with its own model,
	/// animator states and sounds; its keyframes come through MonoPet19Scripts.
	/// </summary>
	public class Pet_19 : Pet_18
	{
		public Pet_19(GameObject model, int petId, int posIndex, int isClone, int level, BasicPlayer owner) : base(model, petId, posIndex, isClone, level, owner)
		{
		}
	}
}
