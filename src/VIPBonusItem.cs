namespace QuavaVan
{
/// <summary>
/// One bonus entry for a VIP level; the index is the power type from 1 to 15 that the entry belongs
/// to.
/// </summary>
public class VIPBonusItem
{
	private int m_index = 0;
    private int m_value = 0;
    private string m_contentString = "";
    private bool m_isRecievedBonus = false;
    private int m_vipLV = 0;

    public VIPBonusItem(int i, int v, string cs, int vv)
    {
        m_index = i;
        m_value = v;
        m_contentString = cs;
        // Every entry starts as not received; SetVIPBonusTakenFlag updates the flag for index 5
        // later.
        m_isRecievedBonus = false;
        m_vipLV = vv;
    }

    //getters
    public int GetIndex() { return m_index; }
    public int GetValue() { return m_value; }
    public string GetContent() { return m_contentString; }
    public bool HasRecievedBonus() { return m_isRecievedBonus; }
    public int GetVIPLv() { return m_vipLV; }
    // The names the VIP bonus frame uses: the row's power type, and the VIP level it belongs to.
    public int GetFrameIndex() { return GetIndex(); }
    public int RequireVIPLevel { get { return GetVIPLv(); } }

    //setters
    public void SetRecievedBouns(bool v) { m_isRecievedBonus = v; }

}
}
