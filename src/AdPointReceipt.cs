/*
 * Records one ad-point grant as a type, a receipt id and a point count, and turns it into the text
 * "receiptId:type:points" and back, so it can be stored as a string.
 */
using System;

namespace QuavaVan
{
  public class AdPointReceipt
  {
    public int type;
    public string receiptId;
    public int points;

    public AdPointReceipt(int type, string b, int g)
    {
      this.type = type;
      this.receiptId = b;
      this.points = g;
    }

    public override string ToString()
    {
      return string.Empty + this.receiptId + ":" + this.type + ":" + this.points;
    }

    public static AdPointReceipt Parse(string a)
    {
      // Example: "abc:3:50" parses to id "abc", type 3 and points 50. Fewer than three parts
      // returns null, and a non-numeric type or point count makes int.Parse throw.
      string[] strArray = a.Split(':');
      AdPointReceipt adPointReceipt = null;
      if (strArray.Length >= 3)
        adPointReceipt = new AdPointReceipt(int.Parse(strArray[1]), strArray[0], int.Parse(strArray[2]));
      return adPointReceipt;
    }

    public static AdPointReceipt Create(int a, int b)
    {
      return new AdPointReceipt(a, AdPointReceipt.NewReceiptId(), b);
    }

    public static string NewReceiptId()
    {
      // Guid.ToString gives hyphen-separated hex, which has no colon to break the Split in Parse.
      return Guid.NewGuid().ToString();
    }
  }
}
