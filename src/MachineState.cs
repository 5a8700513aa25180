using System.Collections.Generic;

namespace QuavaVan
{
	/// <summary>
	/// The command script of a scripted level: each call hands out the next command, and null once
	/// the script has run out.
	/// </summary>
	public class MachineState
	{
		private List<string> _commandList;

		private int _commandIndex;

		public MachineState(List<string> commandList)
		{
			this._commandList = (commandList == null) ? new List<string>() : commandList;
			this._commandIndex = 0;
		}

		public string GetCurrentCommand()
		{
			if (this._commandIndex >= this._commandList.Count)
			{
				return null;
			}
			return this._commandList[this._commandIndex++];
		}
	}
}
