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
				aopg[i].__nbd4fc42a21f1f860a1030e6e();
			}
		}
		public void aopj()
		{
			for (int i = 0; i < aopf; i++)
			{
				aopg[i].__n01ba4719c80b6fe911b091a7();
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
					aopg[i].__n1f18d650d205d71d934c3646();
				}
				else
				{
					aopg[i].__ne7cf46a078fed4fafd0b5e3a();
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
					aopg[i].__n1f18d650d205d71d934c3646();
				}
			}
			aoph = 0;
		}
		public int arwr()
		{
			return aoph;
		}
		public SingleTabBase arws()
		{
			// Throws if no tab array has been set.
			return aopg[aoph];
		}
	} // class TabManagerBase
} // namespace QuavaVan
