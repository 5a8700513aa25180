using System;
using QuavaVan;

// In the global namespace: callers name it as global::SafeInt too.
/// <summary>
/// An int kept in memory only in masked form, with a second masked copy to check it by. A read
/// of value checks the copies with the chance given at construction (1 always, 0 never); a
/// mismatch is reported to MonoAntiCheatManager and the checked copy is given instead.
/// </summary>
public class SafeInt
{
    private static readonly Random Keys = new Random();
    private static readonly Random Checks = new Random();

    private int _key;
    private int _masked;
    private int _check;
    private readonly float _checkRate;

    public SafeInt() : this(0, 1f)
    {
    }

    public SafeInt(int value) : this(value, 1f)
    {
    }

    public SafeInt(int value, float checkRate)
    {
        _checkRate = checkRate;
        valueWithoutCheck = value;
    }

    public int valueWithoutCheck
    {
        get { return _masked ^ _key; }
        set
        {
            lock (Keys)
            {
                _key = Keys.Next(int.MinValue, int.MaxValue);
            }
            _masked = value ^ _key;
            _check = ~(value ^ _key);
        }
    }

    public int value
    {
        get
        {
            int plain = _masked ^ _key;
            if (_checkRate > 0f && (_checkRate >= 1f || NextCheck() < _checkRate))
            {
                int checkedValue = ~_check ^ _key;
                if (checkedValue != plain)
                {
                    MonoAntiCheatManager.ReportCheating();
                    return checkedValue;
                }
            }
            return plain;
        }
        set { valueWithoutCheck = value; }
    }

    public int Value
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

    public static implicit operator int(SafeInt safe)
    {
        return safe.value;
    }

    public static implicit operator SafeInt(int value)
    {
        return new SafeInt(value);
    }

    public static SafeInt operator ++(SafeInt safe)
    {
        return new SafeInt(safe.value + 1, safe._checkRate);
    }

    public static SafeInt operator --(SafeInt safe)
    {
        return new SafeInt(safe.value - 1, safe._checkRate);
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
