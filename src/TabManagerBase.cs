namespace QuavaVan
{
	/// <summary>
	/// Shows one tab at a time out of a fixed count, and remembers which one is current.
	/// </summary>
	public class TabManagerBase
	{
		protected int aopf, aoph;
		protected SingleTabBase[] aopg;
		/// <summary>
		/// The array given to aopi(tabs) must hold at least tabCount entries before any loop runs.
		/// Otherwise the loops throw.
		/// </summary>
		public TabManagerBase(int tabCount)
		{
			aopf = tabCount;
			aoph = 0;
		}
		public void aopi(SingleTabBase[] tabs)
		{
			aopg = tabs;
		}
		public void aopi()
		{
			for (int i = 0; i < aopf; i++)
			{
				aopg[i].DoLogic();
			}
		}
		public void aopj()
		{
			for (int i = 0; i < aopf; i++)
			{
				aopg[i].UpdateLogic();
			}
		}
		/// <summary>
		/// Every tab other than index gets the first call and index gets the second. If index is
		/// out of range, every tab gets the first call.
		/// </summary>
		public void aopi(int index)
		{
			aoph = index;
			for (int i = 0; i < aopf; i++)
			{
				if (i != index)
				{
					aopg[i].Close();
				}
				else
				{
					aopg[i].Open();
				}
			}
		}
		/// <summary>
		/// Only the current tab is notified. The current index then resets to 0.
		/// </summary>
		public void aopk()
		{
			for (int i = 0; i < aopf; i++)
			{
				if (i == this.arwr())
				{
					aopg[i].Close();
				}
			}
			aoph = 0;
		}
		public int arwr()
		{
			return aoph;
		}
		public SingleTabBase GetCurrentTab()
		{
			// Throws if no tab array has been set.
			return aopg[aoph];
		}

		// Setting the tabs, under the names the pages call it by.
		public void InitTabs(SingleTabBase[] tabs) { aopi(tabs); }
		public void Init(SingleTabBase[] tabs) { aopi(tabs); }
		public void OnStart(SingleTabBase[] tabs) { aopi(tabs); }
		public void InitSingleTabArray(SingleTabBase[] tabs) { aopi(tabs); }
		public void SwitchTab(SingleTabBase[] tabs) { aopi(tabs); }

		// Opening one tab and closing the others, under the names the pages and tabs call it by.
		public void PressAtTab(int index) { aopi(index); }
		public void SwitchTab(int index) { aopi(index); }
		public void SwitchTag(int index) { aopi(index); }
		public void GotoTab(int index) { aopi(index); }
		public void FocusTab(int index) { aopi(index); }
		public void OnChangeTab(int index) { aopi(index); }
		public void SetChangeIndex(int index) { aopi(index); }

		/// <summary>
		/// Each frame: every tab reads the touch, then refreshes itself.
		/// </summary>
		public void Update()
		{
			aopi();
			aopj();
		}

		public void OnUpdate() { Update(); }
		public void TouchInput() { Update(); }

	} // class TabManagerBase
} // namespace QuavaVan
