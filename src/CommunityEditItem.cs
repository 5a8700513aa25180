/*
 * Holds the editable guild fields, namely name, declaration, permission type and an apply value
 * wrapped in SafeInt, each with a plain getter and setter.
 */
namespace QuavaVan
{
	public class CommunityEditItem
	{
		protected string _name;

		protected string _declaration;

		protected int _permissionType;

		protected SafeInt _applyMID;

		public CommunityEditItem()
		{
		}

		/// <summary>
		/// The apply value is wrapped in a new SafeInt, so a later change to it on either object
		/// leaves the other unchanged.
		/// </summary>
		public CommunityEditItem(CommunityEditItem v)
		{
			this._name = v.GetName();
			this._declaration = v.GetDeclaration();
			this._permissionType = v.GetPermissionType();
			this._applyMID = new SafeInt(v.GetApplyMID());
		}

		public string GetName()
		{
			return this._name;
		}

		public void SetName(string name)
		{
			this._name = name;
		}

		public void SetPermissionType(int permissionType)
		{
			this._permissionType = permissionType;
		}

		public int GetPermissionType()
		{
			return this._permissionType;
		}

		public void SetDeclaration(string declaration)
		{
			this._declaration = declaration;
		}

		public string GetDeclaration()
		{
			return this._declaration;
		}

		public int GetApplyMID()
		{
			return this._applyMID.value;
		}

		public void SetApplyMID(int applyMID)
		{
			this._applyMID.value = applyMID;
		}
	}
}
