/*
 * Holds a float amount capped at a limit and exposes its ratio to the limit and the remaining gap.
 * The amount can be lowered or raised by absolute values or by shares of the limit. An optional
 * callback hears of each lowering before it applies. Reads go through valueWithoutCheck and
 * changes through value on the same SafeFloat fields.
 */
using System;
using UnityEngine;

namespace QuavaVan
{
    public class XPer
    {
        private SafeFloat _limit;
        private SafeFloat _currentAmount;

		private Action<float, float, float> _currentAmountChangedCallback;
        
        public XPer(float limit, bool isFull, Action<float,float,float> valueChangedCallback = null)
        {
            // In both branches the amount starts equal to the limit; isFull only changes the
            // second argument passed to SafeFloat.
            if (isFull)
            {
                _limit = new SafeFloat(limit, 1f);
                _currentAmount = new SafeFloat(limit, 0f);
            }
            else
            {
                _limit = new SafeFloat(limit, 0);
                _currentAmount = new SafeFloat(limit, 0);
            }

            _currentAmountChangedCallback = valueChangedCallback;
        }

        public float GetPer()
        {
            // Current over limit: 30 of 120 gives 0.25. A limit of zero gives NaN or infinity
            // rather than an exception.
            return _currentAmount.valueWithoutCheck / _limit.valueWithoutCheck;
        }

        public float GetCurrent()
        {
            return _currentAmount.valueWithoutCheck;
        }
        public float GetCurChange()
        {
            // The gap up to the limit: limit 120 and current 30 give 90.
            return GetLimit() - GetCurrent();
        }

        public float GetLimit()
        {
            return _limit.valueWithoutCheck;
        }

        public void Sub(float value)
        {
            float current = _currentAmount.value;
            // The callback runs before the amount changes. When the amount exceeds the hit it gets
            // (value, value, 0). Otherwise the hit empties the amount and it gets (value, current,
            // limit), so with 15 left a hit of 20 reports (20, 15, limit).
            if(_currentAmountChangedCallback!=null)
            {
                if(current>value)
                {
                    _currentAmountChangedCallback(value, value, 0);
                }
                else
                {
                    _currentAmountChangedCallback(value, current, _limit.value);
                }
            }
            current -= value;
            // A hit larger than the amount leaves zero rather than a negative value.
            if(current<0)
            {
                current = 0;
            }
            _currentAmount.value = current;
		}

		public void Add(float value)
        {
            float limit = _limit.value;
            float current = _currentAmount.value;
            current += value;
            // Raising stops at the limit, so isFull compares equal afterwards.
            if (current > limit)
            {
                current = limit;
            }
            _limit.value = limit;
            _currentAmount.value = current;
        }

        public void SubPer(float value)
        {
            // Takes a share of the limit: limit 200 and 0.1 remove 20.
            Sub(value * _limit.value);
        }

        public void AddPer(float value)
        {
            Add(value * _limit.value);
        }

        public bool isFull()
        {
            return _limit.valueWithoutCheck == _currentAmount.valueWithoutCheck;
        }

        public bool IsZero()
        {
            return 0 == _currentAmount.valueWithoutCheck;
        }

		public void SetCur(float value) 
		{
			float limit = _limit.value;
			float current = _currentAmount.value;
			// Replaces the amount outright, capped at the limit.
			if (value > limit) {
				value = limit;
			}
			current = value;
			_currentAmount.value = current;
		}

        // Short forms the callers use for the members above.
        public bool arek() => IsZero();
        public float acpn() => GetCurrent();
        public float acpq() => GetLimit();
        public void acpq(float value) => Add(value);
        public void acpn(float value) => Sub(value);
        public bool IsReachZero() => IsZero();
        public bool IsDead() => IsZero();
        public bool IsFull() => isFull();
        public float GetPercentage() => GetPer();
        public float GetNormalizedPercentage() => GetPer();
        public float GetCurPer() => GetPer();
        public float getPer() => GetPer();
        public float GetCurr() => GetCurrent();
        public float getValue() => GetCurrent();
        public bool IfDead() => IsZero();
        public bool isValueMax() => isFull();
        public void SetValue(float value) => SetCur(value);
        public void increaseValue(float value) => Add(value);
        // A hit takes its share from the amount.
        public void IncreasePercentage(float value) => Sub(value);
        public void ChangeCurrPoint(float value) => Sub(value);
        public void Decrease(float value) => Sub(value);
        public float GetValue() => GetCurrent();
        public float GetMax() => GetLimit();
        public float GetValueRate() => GetPer();
    }
}
