/*
 * Extension methods that change a single component of a Transform's world position, local
 * position, local scale, local Euler angles or local rotation quaternion, by setting, adding or
 * subtracting. Also here are per-frame movement, turning to face a direction, and alpha and color
 * helpers for materials, renderers and particle systems. Each single-component helper reads the
 * struct, edits one field and writes it back, since these properties return copies. Subtract
 * helpers negate and call the matching add helper, and the long run of named methods at the end
 * forwards to these helpers, so a change to a helper reaches every name that calls it.
 */
using UnityEngine;

namespace QuavaVan
{
	public static class TransformExtension
	{
		/// <summary>
		/// Sets world x and keeps y and z. Assigning transform.position.x directly won't compile,
		/// because position returns a copy of the Vector3; that is why the value is read, edited
		/// and written back.
		/// </summary>
		public static void aopq(this Transform transform, float value)
		{
			Vector3 position = transform.position;
			position.x = value;
			transform.position = position;
		}

		/// <summary>
		/// Sets world y, keeping x and z; the Y-named setters below forward here.
		/// </summary>
		public static void aopr(this Transform transform, float value)
		{
			Vector3 position = transform.position;
			position.y = value;
			transform.position = position;
		}

		/// <summary>
		/// Sets world z, keeping x and y; SetZ, SetScreenZDepth and the other Z setters forward
		/// here.
		/// </summary>
		public static void aops(this Transform transform, float value)
		{
			Vector3 position = transform.position;
			position.z = value;
			transform.position = position;
		}

		/// <summary>
		/// Adds to world x: a value of 2 on an x of 3 gives 5. The two-float aopt further down is a
		/// different method and sets an angle.
		/// </summary>
		public static void aopt(this Transform transform, float value)
		{
			Vector3 position = transform.position;
			position.x += value;
			transform.position = position;
		}

		/// <summary>
		/// Adds to world y; AddY, AddUpAxis and similar names forward here.
		/// </summary>
		public static void aopu(this Transform transform, float value)
		{
			Vector3 position = transform.position;
			position.y += value;
			transform.position = position;
		}

		public static void aopv(this Transform transform, float value)
		{
			Vector3 position = transform.position;
			position.z += value;
			transform.position = position;
		}

		/// <summary>
		/// Moves world x back by value through aopt(-value): 2 on an x of 3 gives 1, and a negative
		/// value moves forward instead.
		/// </summary>
		public static void aopw(this Transform transform, float value)
		{
			transform.aopt(-value);
		}

		/// <summary>
		/// Subtracts from world y; MoveDown and subY forward here.
		/// </summary>
		public static void aopx(this Transform transform, float value)
		{
			transform.aopu(-value);
		}

		public static void aopy(this Transform transform, float value)
		{
			transform.aopv(-value);
		}

		/// <summary>
		/// Sets local x, measured in the parent's space; on an object with no parent it matches
		/// world x.
		/// </summary>
		public static void aopz(this Transform transform, float value)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.x = value;
			transform.localPosition = localPosition;
		}

		/// <summary>
		/// Sets local y, keeping local x and z.
		/// </summary>
		public static void aoqa(this Transform transform, float value)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.y = value;
			transform.localPosition = localPosition;
		}

		/// <summary>
		/// Sets local z, keeping local x and y.
		/// </summary>
		public static void aoqb(this Transform transform, float value)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.z = value;
			transform.localPosition = localPosition;
		}

		/// <summary>
		/// Adds to local x; the speed-based aorj moves through this one.
		/// </summary>
		public static void aoqc(this Transform transform, float value)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.x += value;
			transform.localPosition = localPosition;
		}

		/// <summary>
		/// Adds to local y; aork builds on it.
		/// </summary>
		public static void aoqd(this Transform transform, float value)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.y += value;
			transform.localPosition = localPosition;
		}

		/// <summary>
		/// Adds to local z; aorl and TranslateByLocalZ route here.
		/// </summary>
		public static void aoqe(this Transform transform, float value)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.z += value;
			transform.localPosition = localPosition;
		}

		public static void aoqf(this Transform transform, float value)
		{
			transform.aoqc(-value);
		}

		public static void aoqg(this Transform transform, float value)
		{
			transform.aoqd(-value);
		}

		public static void aoqh(this Transform transform, float value)
		{
			transform.aoqe(-value);
		}

		/// <summary>
		/// Sets local scale x to the value as given; a negative value mirrors the object along x.
		/// </summary>
		public static void aoqi(this Transform transform, float value)
		{
			Vector3 localScale = transform.localScale;
			localScale.x = value;
			transform.localScale = localScale;
		}

		public static void aoqj(this Transform transform, float value)
		{
			Vector3 localScale = transform.localScale;
			localScale.y = value;
			transform.localScale = localScale;
		}

		/// <summary>
		/// Sets local scale z; ChangeScaleZ and SetScaleZ forward here.
		/// </summary>
		public static void aoqk(this Transform transform, float value)
		{
			Vector3 localScale = transform.localScale;
			localScale.z = value;
			transform.localScale = localScale;
		}

		/// <summary>
		/// Adds to local scale x: 1 plus 0.5 gives 1.5.
		/// </summary>
		public static void aoql(this Transform transform, float value)
		{
			Vector3 localScale = transform.localScale;
			localScale.x += value;
			transform.localScale = localScale;
		}

		public static void aoqm(this Transform transform, float value)
		{
			Vector3 localScale = transform.localScale;
			localScale.y += value;
			transform.localScale = localScale;
		}

		public static void aoqn(this Transform transform, float value)
		{
			Vector3 localScale = transform.localScale;
			localScale.z += value;
			transform.localScale = localScale;
		}

		/// <summary>
		/// Subtracts from scale x through aoql(-value): taking 0.5 off a scale of 0.3 gives -0.2,
		/// which mirrors the object.
		/// </summary>
		public static void aoqo(this Transform transform, float value)
		{
			transform.aoql(-value);
		}

		public static void aoqp(this Transform transform, float value)
		{
			transform.aoqm(-value);
		}

		public static void aoqq(this Transform transform, float value)
		{
			transform.aoqn(-value);
		}

		/// <summary>
		/// Sets the local Euler x angle in degrees. Unity reads angles back in the 0 to 360 range,
		/// so after setting -90 the x reads as 270.
		/// </summary>
		public static void aoqr(this Transform transform, float value)
		{
			Vector3 localEulerAngles = transform.localEulerAngles;
			localEulerAngles.x = value;
			transform.localEulerAngles = localEulerAngles;
		}

		/// <summary>
		/// Sets local Euler y; SetAngleY, SetRotationY and the other Y-rotation names forward here.
		/// </summary>
		public static void aoqs(this Transform transform, float value)
		{
			Vector3 localEulerAngles = transform.localEulerAngles;
			localEulerAngles.y = value;
			transform.localEulerAngles = localEulerAngles;
		}

		/// <summary>
		/// Sets local Euler z; the two-float aopt sets it from a direction.
		/// </summary>
		public static void aoqt(this Transform transform, float value)
		{
			Vector3 localEulerAngles = transform.localEulerAngles;
			localEulerAngles.z = value;
			transform.localEulerAngles = localEulerAngles;
		}

		/// <summary>
		/// Adds degrees to local Euler x: 350 plus 20 is written as 370 and reads back as 10.
		/// </summary>
		public static void aoqu(this Transform transform, float value)
		{
			Vector3 localEulerAngles = transform.localEulerAngles;
			localEulerAngles.x += value;
			transform.localEulerAngles = localEulerAngles;
		}

		public static void aoqv(this Transform transform, float value)
		{
			Vector3 localEulerAngles = transform.localEulerAngles;
			localEulerAngles.y += value;
			transform.localEulerAngles = localEulerAngles;
		}

		public static void aoqw(this Transform transform, float value)
		{
			Vector3 localEulerAngles = transform.localEulerAngles;
			localEulerAngles.z += value;
			transform.localEulerAngles = localEulerAngles;
		}

		public static void aoqx(this Transform transform, float value)
		{
			transform.aoqu(-value);
		}

		public static void aoqy(this Transform transform, float value)
		{
			transform.aoqv(-value);
		}

		/// <summary>
		/// Subtracts degrees from local Euler z; rotateZReverse forwards here.
		/// </summary>
		public static void aoqz(this Transform transform, float value)
		{
			transform.aoqw(-value);
		}

		/// <summary>
		/// Writes the raw x component of the rotation quaternion, not an angle: setting 0.5 doesn't
		/// turn the object by 0.5 degrees, and w, y and z keep their values.
		/// </summary>
		public static void aora(this Transform transform, float value)
		{
			Quaternion localRotation = transform.localRotation;
			localRotation.x = value;
			transform.localRotation = localRotation;
		}

		public static void aorb(this Transform transform, float value)
		{
			Quaternion localRotation = transform.localRotation;
			localRotation.y = value;
			transform.localRotation = localRotation;
		}

		public static void aorc(this Transform transform, float value)
		{
			Quaternion localRotation = transform.localRotation;
			localRotation.z = value;
			transform.localRotation = localRotation;
		}

		/// <summary>
		/// Adds to the raw quaternion x; the other three components are unchanged.
		/// </summary>
		public static void aord(this Transform transform, float value)
		{
			Quaternion localRotation = transform.localRotation;
			localRotation.x += value;
			transform.localRotation = localRotation;
		}

		public static void aore(this Transform transform, float value)
		{
			Quaternion localRotation = transform.localRotation;
			localRotation.y += value;
			transform.localRotation = localRotation;
		}

		public static void aorf(this Transform transform, float value)
		{
			Quaternion localRotation = transform.localRotation;
			localRotation.z += value;
			transform.localRotation = localRotation;
		}

		public static void aorg(this Transform transform, float value)
		{
			transform.aord(-value);
		}

		public static void aorh(this Transform transform, float value)
		{
			transform.aore(-value);
		}

		public static void aori(this Transform transform, float value)
		{
			transform.aorf(-value);
		}

		/// <summary>
		/// Moves local x by speed units per second, scaled by the last frame's time: a speed of 2
		/// over a 0.02 s frame adds 0.04. Calling it once per frame gives steady motion.
		/// </summary>
		public static void aorj(this Transform transform, float speed)
		{
			transform.aoqc(speed * UnityEngine.Time.deltaTime);
		}

		/// <summary>
		/// The same per-second move along local y, through aoqd.
		/// </summary>
		public static void aork(this Transform transform, float speed)
		{
			transform.aoqd(speed * UnityEngine.Time.deltaTime);
		}

		/// <summary>
		/// The same per-second move along local z, through aoqe.
		/// </summary>
		public static void aorl(this Transform transform, float speed)
		{
			transform.aoqe(speed * UnityEngine.Time.deltaTime);
		}

		/// <summary>
		/// Raises speed by acceleration times the frame time, then moves local x by that speed per
		/// second: speed 2, acceleration 10 and a 0.02 s frame give 2.2 and a move of 0.044. Speed
		/// is passed by value, so the caller's variable keeps its old value.
		/// </summary>
		public static void aopq(this Transform transform, float speed, float acceleration)
		{
			speed += acceleration * Time.deltaTime;
			transform.aorj(speed);
		}

		/// <summary>
		/// As above, along local y through aork.
		/// </summary>
		public static void aopr(this Transform transform, float speed, float acceleration)
		{
			speed += acceleration * Time.deltaTime;
			transform.aork(speed);
		}

		/// <summary>
		/// As above, along local z through aorl.
		/// </summary>
		public static void aops(this Transform transform, float speed, float acceleration)
		{
			speed += acceleration * Time.deltaTime;
			transform.aorl(speed);
		}

		/// <summary>
		/// Turns the local z angle to point along (x, y): Atan2 gives radians and 57.29578 converts
		/// them to degrees, so (0, 1) gives 90, (-1, 0) gives 180 and (0, -1) gives -90.
		/// </summary>
		public static void aopt(this Transform transform, float x, float y)
		{
			float angle = Mathf.Atan2(y, x) * 57.29578f;
			transform.aoqt(angle);
		}

		/// <summary>
		/// Keeps the material color's RGB and replaces only the alpha; color is read as a copy, so
		/// a new Color is built and assigned whole.
		/// </summary>
		public static void aopq(this Material material, float alpha)
		{
			material.color = new Color(material.color.r, material.color.g, material.color.b, alpha);
		}

		/// <summary>
		/// Sets the named color property on each of the renderer's materials; a null renderer is
		/// skipped with no error.
		/// </summary>
		public static void aopq(this Renderer renderer, string propertyName, Color color)
		{
			if (renderer != null)
			{
				for (int i = 0; i < renderer.materials.Length; i++)
				{
					renderer.materials[i].SetColor(propertyName, color);
				}
			}
		}

		/// <summary>
		/// Keeps the particle start color's RGB and replaces its alpha; startColor is a whole Color
		/// value, so it is rebuilt and assigned.
		/// </summary>
		public static void aopq(this ParticleSystem particleSystem, float alpha)
		{
			particleSystem.startColor = new Color(particleSystem.startColor.r, particleSystem.startColor.g, particleSystem.startColor.b, alpha);
		}

        // The names callers use for the members above.
        public static void SetMaterialAlpha(Material material, float alpha) { aopq(material, alpha); }
        /// <summary>
        /// SetMaterialAlpha and this method are plain static methods, not extensions, so callers
        /// write TransformExtension.SetTextureAlpha(material, 0.5f); both only set the alpha of the
        /// material's color.
        /// </summary>
        public static void SetTextureAlpha(Material material, float alpha) { aopq(material, alpha); }

        // The names callers use for the members above.
        public static void AbsPositionXSet(this Transform transform, float value) { transform.aopq(value); }
        /// <summary>
        /// From here to setX every name sets world x to the value through aopq.
        /// </summary>
        public static void AbsXSetX(this Transform transform, float value) { transform.aopq(value); }
        /// <summary>
        /// Despite its name this measures nothing from another object; it only sets world x.
        /// </summary>
        public static void MoveToRightOf(this Transform transform, float value) { transform.aopq(value); }
        public static void SetPosX(this Transform transform, float value) { transform.aopq(value); }
        public static void SetPositionX(this Transform transform, float value) { transform.aopq(value); }
        public static void SetRightPosX(this Transform transform, float value) { transform.aopq(value); }
        /// <summary>
        /// Also just sets world x; no width or right edge is taken into account.
        /// </summary>
        public static void SetTextRightX(this Transform transform, float value) { transform.aopq(value); }
        public static void SetX(this Transform transform, float value) { transform.aopq(value); }
        public static void SetXWorldPosition(this Transform transform, float value) { transform.aopq(value); }
        public static void TransformPositionX(this Transform transform, float value) { transform.aopq(value); }
        public static void positionX(this Transform transform, float value) { transform.aopq(value); }
        public static void positionX2(this Transform transform, float value) { transform.aopq(value); }
        public static void setPositionX(this Transform transform, float value) { transform.aopq(value); }
        public static void setX(this Transform transform, float value) { transform.aopq(value); }
        /// <summary>
        /// From here to setY every name sets world y through aopr, keeping x and z.
        /// </summary>
        public static void SetItemYPos(this Transform transform, float value) { transform.aopr(value); }
        public static void SetPosY(this Transform transform, float value) { transform.aopr(value); }
        public static void SetPositionY(this Transform transform, float value) { transform.aopr(value); }
        public static void SetWorldPositionY(this Transform transform, float value) { transform.aopr(value); }
        public static void SetWorldY(this Transform transform, float value) { transform.aopr(value); }
        public static void SetY(this Transform transform, float value) { transform.aopr(value); }
        public static void SetYWorldPosition(this Transform transform, float value) { transform.aopr(value); }
        public static void TransformPositionY(this Transform transform, float value) { transform.aopr(value); }
        public static void setPositionY(this Transform transform, float value) { transform.aopr(value); }
        public static void setY(this Transform transform, float value) { transform.aopr(value); }
        /// <summary>
        /// From here to uiSetZOffset every name sets world z through aops.
        /// </summary>
        public static void AbsPositionZSet(this Transform transform, float value) { transform.aops(value); }
        public static void SetPosZ(this Transform transform, float value) { transform.aops(value); }
        public static void SetPositionZ(this Transform transform, float value) { transform.aops(value); }
        /// <summary>
        /// Sets world z, same as SetZ; no camera or screen conversion is made.
        /// </summary>
        public static void SetScreenZDepth(this Transform transform, float value) { transform.aops(value); }
        public static void SetZ(this Transform transform, float value) { transform.aops(value); }
        public static void SetZPosition(this Transform transform, float value) { transform.aops(value); }
        public static void TransformPositionZ(this Transform transform, float value) { transform.aops(value); }
        public static void position_Z(this Transform transform, float value) { transform.aops(value); }
        public static void setZ(this Transform transform, float value) { transform.aops(value); }
        /// <summary>
        /// Despite Offset in its name, this replaces world z rather than adding to it; AddPositionZ
        /// adds.
        /// </summary>
        public static void uiSetZOffset(this Transform transform, float value) { transform.aops(value); }
        /// <summary>
        /// From here to AddRightAxis every name adds to world x through aopt.
        /// </summary>
        public static void AbsPositionXAdd(this Transform transform, float value) { transform.aopt(value); }
        public static void AddPositionX(this Transform transform, float value) { transform.aopt(value); }
        public static void AddX(this Transform transform, float value) { transform.aopt(value); }
        public static void AddXPosition(this Transform transform, float value) { transform.aopt(value); }
        public static void IncPosX(this Transform transform, float value) { transform.aopt(value); }
        /// <summary>
        /// Moves along world x only; y and z stay.
        /// </summary>
        public static void MoveBy(this Transform transform, float value) { transform.aopt(value); }
        public static void TransX(this Transform transform, float value) { transform.aopt(value); }
        /// <summary>
        /// Unlike Unity's own Transform.Translate, which moves in the object's local space by
        /// default, this adds to world x.
        /// </summary>
        public static void TranslateX(this Transform transform, float value) { transform.aopt(value); }
        public static void moveX(this Transform transform, float value) { transform.aopt(value); }
        /// <summary>
        /// Adds along world x, not along the object's own right direction, so a rotated object
        /// still moves on world x.
        /// </summary>
        public static void AddRightAxis(this Transform transform, float value) { transform.aopt(value); }
        /// <summary>
        /// Adds to world y, not along the object's own up direction.
        /// </summary>
        public static void AddUpAxis(this Transform transform, float value) { transform.aopu(value); }
        /// <summary>
        /// Adds to world z, not along the object's own forward direction.
        /// </summary>
        public static void AddForwardAxis(this Transform transform, float value) { transform.aopv(value); }
        /// <summary>
        /// From here to addY every name adds to world y through aopu.
        /// </summary>
        public static void AbsPositionYAdd(this Transform transform, float value) { transform.aopu(value); }
        public static void AddPositionY(this Transform transform, float value) { transform.aopu(value); }
        public static void AddWorldY(this Transform transform, float value) { transform.aopu(value); }
        public static void AddY(this Transform transform, float value) { transform.aopu(value); }
        public static void IncPosY(this Transform transform, float value) { transform.aopu(value); }
        /// <summary>
        /// Adds the bias to world y instead of replacing it: 0.5 on a y of 2 gives 2.5.
        /// </summary>
        public static void SetPosYBias(this Transform transform, float value) { transform.aopu(value); }
        public static void TransY(this Transform transform, float value) { transform.aopu(value); }
        public static void TranslateY(this Transform transform, float value) { transform.aopu(value); }
        public static void addY(this Transform transform, float value) { transform.aopu(value); }
        /// <summary>
        /// These four names add to world z through aopv.
        /// </summary>
        public static void AbsPositionZAdd(this Transform transform, float value) { transform.aopv(value); }
        public static void AddPositionZ(this Transform transform, float value) { transform.aopv(value); }
        public static void IncPosZ(this Transform transform, float value) { transform.aopv(value); }
        public static void TransZ(this Transform transform, float value) { transform.aopv(value); }
        /// <summary>
        /// Subtracts from world y: MoveDown(2) at a y of 5 leaves 3.
        /// </summary>
        public static void MoveDown(this Transform transform, float value) { transform.aopx(value); }
        public static void subY(this Transform transform, float value) { transform.aopx(value); }
        /// <summary>
        /// These five names set local x through aopz.
        /// </summary>
        public static void SetLocalPosX(this Transform transform, float value) { transform.aopz(value); }
        public static void SetLocalPositionX(this Transform transform, float value) { transform.aopz(value); }
        public static void SetLocalX(this Transform transform, float value) { transform.aopz(value); }
        public static void localPosition_X(this Transform transform, float value) { transform.aopz(value); }
        public static void setLocalPositionX(this Transform transform, float value) { transform.aopz(value); }
        /// <summary>
        /// From here to setY4LP every name sets local y through aoqa.
        /// </summary>
        public static void SetLocalPosY(this Transform transform, float value) { transform.aoqa(value); }
        public static void SetLocalPositionY(this Transform transform, float value) { transform.aoqa(value); }
        public static void SetLocalY(this Transform transform, float value) { transform.aoqa(value); }
        public static void localPosition_Y(this Transform transform, float value) { transform.aoqa(value); }
        public static void setLocalPositionY(this Transform transform, float value) { transform.aoqa(value); }
        public static void setY4LP(this Transform transform, float value) { transform.aoqa(value); }
        /// <summary>
        /// These four names set local z through aoqb.
        /// </summary>
        public static void SetLocalPositionZ(this Transform transform, float value) { transform.aoqb(value); }
        public static void SetLocalZ(this Transform transform, float value) { transform.aoqb(value); }
        public static void localPositionZ(this Transform transform, float value) { transform.aoqb(value); }
        public static void setLocalPositionZ(this Transform transform, float value) { transform.aoqb(value); }
        public static void AddLocalX(this Transform transform, float value) { transform.aoqc(value); }
        public static void AddLocalY(this Transform transform, float value) { transform.aoqd(value); }
        /// <summary>
        /// Adds to local position z, which is in the parent's space, not along the object's own
        /// forward direction.
        /// </summary>
        public static void TranslateByLocalZ(this Transform transform, float value) { transform.aoqe(value); }
        /// <summary>
        /// SubLocalX and SubLocalY subtract from local x and y: 1 off a local x of 4 gives 3.
        /// </summary>
        public static void SubLocalX(this Transform transform, float value) { transform.aoqf(value); }
        public static void SubLocalY(this Transform transform, float value) { transform.aoqg(value); }
        /// <summary>
        /// From here to setForwardScaleX every name sets local scale x to the value as given; none
        /// of them negates the current scale.
        /// </summary>
        public static void ChangeFacing(this Transform transform, float value) { transform.aoqi(value); }
        public static void SetLocalScaleX(this Transform transform, float value) { transform.aoqi(value); }
        public static void SetLocalScaleXKeepY(this Transform transform, float value) { transform.aoqi(value); }
        public static void SetScaleX(this Transform transform, float value) { transform.aoqi(value); }
        public static void SetSidePropScaleX(this Transform transform, float value) { transform.aoqi(value); }
        public static void SetXScale(this Transform transform, float value) { transform.aoqi(value); }
        /// <summary>
        /// Sets rather than toggles: flipx(-1) twice leaves the scale at -1, not back at 1.
        /// </summary>
        public static void flipx(this Transform transform, float value) { transform.aoqi(value); }
        public static void setFacing(this Transform transform, float value) { transform.aoqi(value); }
        public static void setForwardScaleX(this Transform transform, float value) { transform.aoqi(value); }
        /// <summary>
        /// These three set local scale z through aoqk.
        /// </summary>
        public static void ChangeScaleZ(this Transform transform, float value) { transform.aoqk(value); }
        public static void SetScaleZ(this Transform transform, float value) { transform.aoqk(value); }
        public static void setScaleZ(this Transform transform, float value) { transform.aoqk(value); }
        /// <summary>
        /// These three set local Euler x in degrees through aoqr.
        /// </summary>
        public static void SetAngleX(this Transform transform, float value) { transform.aoqr(value); }
        public static void SetLocalEulerAngleX(this Transform transform, float value) { transform.aoqr(value); }
        public static void SetLocalEulerAnglesX(this Transform transform, float value) { transform.aoqr(value); }
        /// <summary>
        /// From here to setRotationY every name sets local Euler y in degrees through aoqs.
        /// </summary>
        public static void SetAngleY(this Transform transform, float value) { transform.aoqs(value); }
        public static void SetEulerAnglesY(this Transform transform, float value) { transform.aoqs(value); }
        public static void SetLocalEulerAnglesY(this Transform transform, float value) { transform.aoqs(value); }
        /// <summary>
        /// Sets only the local Euler y angle, not the whole rotation; x and z stay.
        /// </summary>
        public static void SetLocalRotation(this Transform transform, float value) { transform.aoqs(value); }
        public static void SetLocalRotationY(this Transform transform, float value) { transform.aoqs(value); }
        public static void SetRotate(this Transform transform, float value) { transform.aoqs(value); }
        public static void SetRotationY(this Transform transform, float value) { transform.aoqs(value); }
        public static void rotY(this Transform transform, float value) { transform.aoqs(value); }
        public static void setEulerAngleY(this Transform transform, float value) { transform.aoqs(value); }
        public static void setRotationY(this Transform transform, float value) { transform.aoqs(value); }
        /// <summary>
        /// Sets, not adds, the local Euler z angle; RotateByZ and rotateZ further down add.
        /// </summary>
        public static void RotateZ(this Transform transform, float value) { transform.aoqt(value); }
        public static void SetEulerAnglesZ(this Transform transform, float value) { transform.aoqt(value); }
        public static void SetFaceAngle(this Transform transform, float value) { transform.aoqt(value); }
        public static void SetLocalEulerAnglesZ(this Transform transform, float value) { transform.aoqt(value); }
        public static void SetLocalEulerAnglesAxisZ(this Transform transform, float value) { transform.aoqt(value); }
        public static void SetRotationZ(this Transform transform, float value) { transform.aoqt(value); }
        public static void setEulerAngleZ(this Transform transform, float value) { transform.aoqt(value); }
        public static void setForwardRotation(this Transform transform, float value) { transform.aoqt(value); }
        public static void setLocalEulerAnglesZ(this Transform transform, float value) { transform.aoqt(value); }
        /// <summary>
        /// Sets the z angle to value; it zeroes the angle only when value is 0.
        /// </summary>
        public static void setZeroForwardAngle(this Transform transform, float value) { transform.aoqt(value); }
        /// <summary>
        /// Adds degrees to local Euler y through aoqv.
        /// </summary>
        public static void addRotY(this Transform transform, float value) { transform.aoqv(value); }
        /// <summary>
        /// From here to localRotate every name adds degrees to local Euler z through aoqw: 30 on 45
        /// gives 75.
        /// </summary>
        public static void AddEulerAnglesZ(this Transform transform, float value) { transform.aoqw(value); }
        public static void AddForwardAxisDelta(this Transform transform, float value) { transform.aoqw(value); }
        public static void RotateByZ(this Transform transform, float value) { transform.aoqw(value); }
        public static void RotateSelf(this Transform transform, float value) { transform.aoqw(value); }
        public static void localRotate(this Transform transform, float value) { transform.aoqw(value); }
        /// <summary>
        /// Unlike the Euler names, this writes the raw quaternion y through aorb, not an angle in
        /// degrees.
        /// </summary>
        public static void localRotation_Y(this Transform transform, float value) { transform.aorb(value); }
        /// <summary>
        /// Writes the raw quaternion z through aorc, not an angle.
        /// </summary>
        public static void localRotation_Z(this Transform transform, float value) { transform.aorc(value); }
        /// <summary>
        /// Sets local scale x to value as given, negative or not.
        /// </summary>
        public static void FaceRight(this Transform transform, float value) { transform.aoqi(value); }
        /// <summary>
        /// Makes local scale x positive while keeping its size: -1.5 becomes 1.5, and 2 stays 2.
        /// </summary>
        public static void FaceRight(this Transform transform) { transform.aoqi(Mathf.Abs(transform.localScale.x)); }
        /// <summary>
        /// Sets all three local scale axes to the same value, replacing the whole vector rather
        /// than one component.
        /// </summary>
        public static void SetScale(this Transform transform, float value) { transform.localScale = new Vector3(value, value, value); }
        /// <summary>
        /// Sets only world y, not a whole position.
        /// </summary>
        public static void MoveTo(this Transform transform, float value) { transform.aopr(value); }
        public static void IncreaseLocalPositionX(this Transform transform, float value) { transform.aoqc(value); }
        /// <summary>
        /// ApplyYRotation and the next two set, not add, local Euler y.
        /// </summary>
        public static void ApplyYRotation(this Transform transform, float value) { transform.aoqs(value); }
        public static void SetLocalEulerAngleY(this Transform transform, float value) { transform.aoqs(value); }
        public static void SetYRotation(this Transform transform, float value) { transform.aoqs(value); }
        /// <summary>
        /// SetLocalEulerAngleZ and setRotationZ set local Euler z; the three after them add to it.
        /// </summary>
        public static void SetLocalEulerAngleZ(this Transform transform, float value) { transform.aoqt(value); }
        public static void setRotationZ(this Transform transform, float value) { transform.aoqt(value); }
        public static void AddLocalRotationZ(this Transform transform, float value) { transform.aoqw(value); }
        public static void AppendEulerAngleZ(this Transform transform, float value) { transform.aoqw(value); }
        public static void rotateZ(this Transform transform, float value) { transform.aoqw(value); }
        /// <summary>
        /// Subtracts degrees from local Euler z through aoqz: 30 on 45 gives 15.
        /// </summary>
        public static void rotateZReverse(this Transform transform, float value) { transform.aoqz(value); }
        /// <summary>
        /// Sets world x to value as given; no absolute value is taken.
        /// </summary>
        public static void TransformPositionXToAbs(this Transform transform, float value) { transform.aopq(value); }
        /// <summary>
        /// Sets world y, and the next line world z, like SetY and SetZ.
        /// </summary>
        public static void PosSetY(this Transform transform, float value) { transform.aopr(value); }
        public static void PosSetZ(this Transform transform, float value) { transform.aops(value); }
        public static void AppendPositionX(this Transform transform, float value) { transform.aopt(value); }
        public static void AppendPositionZ(this Transform transform, float value) { transform.aopv(value); }
        /// <summary>
        /// Subtracts from world x: 1.5 off an x of 4 gives 2.5.
        /// </summary>
        public static void SubPositionX(this Transform transform, float value) { transform.aopw(value); }
        public static void IncreaseLocalPositionY(this Transform transform, float value) { transform.aoqd(value); }
        public static void IncreaseLocalPositionZ(this Transform transform, float value) { transform.aoqe(value); }
        /// <summary>
        /// Sets local scale x to value as given; unlike FaceRight() with no argument, it takes no
        /// absolute value.
        /// </summary>
        public static void TransformScaleXToAbs(this Transform transform, float value) { transform.aoqi(value); }
        /// <summary>
        /// FlipX, SetFlipX and setLocalScaleX set rather than negate local scale x.
        /// </summary>
        public static void FlipX(this Transform transform, float value) { transform.aoqi(value); }
        public static void SetFlipX(this Transform transform, float value) { transform.aoqi(value); }
        public static void setLocalScaleX(this Transform transform, float value) { transform.aoqi(value); }
        /// <summary>
        /// No offset is involved: this sets world x to the value, and the vertical form below sets
        /// world y.
        /// </summary>
        public static void TransformPositionWithOffset(this Transform transform, float value) { transform.aopq(value); }
        public static void TransformPositionVerticalWithOffset(this Transform transform, float value) { transform.aopr(value); }
        /// <summary>
        /// The extension form of aopq on Material, so callers can write material.SetAlpha(0.5f).
        /// </summary>
        public static void SetAlpha(this Material material, float alpha) { material.aopq(alpha); }

        // The sorting order of every renderer on the object and under it.
        public static void SetOrderInLayer(this Transform transform, int order)
        {
            // Passing true includes inactive children, and GetComponentsInChildren also returns
            // the object's own renderers.
            foreach (Renderer renderer in transform.GetComponentsInChildren<Renderer>(true))
            {
                // Every renderer gets the same order, so any earlier differences in order among
                // them are overwritten.
                renderer.sortingOrder = order;
            }
        }

        // The effect's particle system, on the object or under it.
        public static ParticleSystem GetParticleEmitter(this GameObject gameObject) { return gameObject.GetComponentInChildren<ParticleSystem>(); }

        // Tints the object's material toward grey by value (1 is fully grey); alpha is kept.
        public static void SetGrayScale(Transform transform, float value)
        {
            // Reading renderer.material gives this renderer its own material instance, so the tint
            // doesn't change other objects sharing the material.
            Color color = transform.renderer.material.color;
            // Each channel moves toward 0.5 by value: a red of 1 with value 0.5 becomes 0.75, and
            // alpha is lerped to itself.
            transform.renderer.material.color = Color.Lerp(color, new Color(0.5f, 0.5f, 0.5f, color.a), value);
        }
	} // static class TransformExtension
} // namespace QuavaVan
