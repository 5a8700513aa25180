using System;
using QuavaVan;

// In the global namespace: callers name it as global::SafeFloat too.
/// <summary>
/// A float kept in memory only in masked form, with a second masked copy to check it by. A
/// read of value checks the copies with the chance given at construction (1 always, 0 never);
/// a mismatch is reported to MonoAntiCheatManager and the checked copy is given instead.
/// </summary>
public class SafeFloat
{
    private static readonly Random Keys = new Random();
    private static readonly Random Checks = new Random();

    private int _key;
    private int _masked;
    private int _check;
    private readonly float _checkRate;

    public SafeFloat() : this(0f, 1f)
    {
    }

    public SafeFloat(float value) : this(value, 1f)
    {
    }

    public SafeFloat(float value, float checkRate)
    {
        _checkRate = checkRate;
        valueWithoutCheck = value;
    }

    public float valueWithoutCheck
    {
        get { return BitConverter.Int32BitsToSingle(_masked ^ _key); }
        set
        {
            lock (Keys)
            {
                _key = Keys.Next(int.MinValue, int.MaxValue);
            }
            int bits = BitConverter.SingleToInt32Bits(value);
            _masked = bits ^ _key;
            _check = ~(bits ^ _key);
        }
    }

    public float value
    {
        get
        {
            int plain = _masked ^ _key;
            if (_checkRate > 0f && (_checkRate >= 1f || NextCheck() < _checkRate))
            {
                int checkedBits = ~_check ^ _key;
                if (checkedBits != plain)
                {
                    MonoAntiCheatManager.ReportCheating();
                    return BitConverter.Int32BitsToSingle(checkedBits);
                }
            }
            return BitConverter.Int32BitsToSingle(plain);
        }
        set { valueWithoutCheck = value; }
    }

    public float Value
    {
        get { return value; }
        set { this.value = value; }
    }

    private static float NextCheck()
    {
        lock (Checks)
        {
            return (float)Checks.NextDouble();
        }
    }

    public static implicit operator float(SafeFloat safe)
    {
        return safe.value;
    }

    public static implicit operator SafeFloat(float value)
    {
        return new SafeFloat(value);
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
