/*
 * Holds an amount sent as JSON in two parts, whole tokens and pennies, where one token is 10 to
 * the power DecimalShift pennies, plus the combined decimal Value. Set computes Value and fires
 * OnValueChanged. The + and - operators change the same instance in place, carrying or borrowing
 * between the parts. They write _value directly, so they raise no event.
 */
using System;
using Newtonsoft.Json;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public class SGBigNumberObj
	{
		[JsonProperty("tokens")]
		public long Token;

		[JsonProperty("pennies")]
		public long Pennies;

		[JsonProperty("token_decimal_shift")]
		public int DecimalShift;

		public override bool Equals(System.Object obj)
		{
			try
			{
				// A null or differently typed argument throws inside the try and yields false.
				SGBigNumberObj target = (SGBigNumberObj)obj;
				return Token == target.Token && Pennies == target.Pennies && DecimalShift == target.DecimalShift;
			}

			catch (Exception exception)
			{
				return false;
			}
		}
	}

	public class SGBigNumber
	{
		public UnityEvent<SGBigNumber> OnValueChanged { get; private set; }
		private decimal _value;

		public decimal Value
		{
			get
			{
				return _value;
			}
			private set
			{
				_value = value;
				if (OnValueChanged != null)
				{
					OnValueChanged.Invoke(this);
				}
			}
		}

		public long ValueLong
		{
			get
			{
				// Values above long.MaxValue are clamped rather than cast.
				if (Value > long.MaxValue)
					return long.MaxValue;

				return (long)Value;
			}
		}

		public long SafeValueHalfLong
		{
			get
			{
				if (Value > 4611686018427387903) //This is 2^62-1, the largest number we can multiply by 2 safely
					return 4611686018427387903;

				return (long)Value;
			}
		}

		private SGBigNumberObj _bigNumber;
		private decimal _TokenValue;

		public SGBigNumber(UnityEvent<SGBigNumber> onValueChanged = null)
		{
			OnValueChanged = onValueChanged;
		}

		public SGBigNumber(SGBigNumberObj obj, UnityEvent<SGBigNumber> onValueChanged = null) : this(onValueChanged)
		{
			Set(obj);
		}

		/// <summary>
		/// Token, Pennies and DecimalShift read the stored object, so Set must have run first.
		/// </summary>
		public long Token
		{
			get
			{
				return _bigNumber.Token;
			}
		}

		public long Pennies
		{
			get
			{
				return _bigNumber.Pennies;
			}
		}

		public long DecimalShift
		{
			get
			{
				return _bigNumber.DecimalShift;
			}
		}

		public void Set(SGBigNumberObj obj)
		{
			_bigNumber = obj;
			_TokenValue = (decimal)Math.Pow(10, _bigNumber.DecimalShift);
			// DecimalShift 2 gives a token value of 100, so 5 tokens and 37 pennies make Value
			// 537.
			Value = (decimal)_bigNumber.Token * _TokenValue + _bigNumber.Pennies;
		}

		public override bool Equals(System.Object obj)
		{
			try
			{
				SGBigNumberObj target = ((SGBigNumber)obj)._bigNumber;
				return _bigNumber.Token == target.Token && _bigNumber.Pennies == target.Pennies && _bigNumber.DecimalShift == target.DecimalShift;
			}

			catch (Exception exception)
			{
				return false;
			}
		}


		public static SGBigNumber operator +(SGBigNumber bigNumber, long value)
		{
			// An OverflowException is caught, and the instance is returned with the fields updated
			// so far.
			try
			{
				bigNumber._value = bigNumber._value + (decimal)value;

				long pennies = bigNumber._bigNumber.Pennies + value;
				// With a token value of 100, 37 pennies plus 80 is 117, which adds 1 token and
				// leaves 17 pennies.
				if ((decimal)pennies >= bigNumber._TokenValue)
				{
					decimal addTokens = ((decimal)pennies) / bigNumber._TokenValue;
					bigNumber._bigNumber.Token += (long)addTokens;
					bigNumber._bigNumber.Pennies = (long)((decimal)pennies % bigNumber._TokenValue);
				}
				else
				{
					bigNumber._bigNumber.Pennies = pennies;
				}
			}
			catch (System.OverflowException e)
			{

			}
			return bigNumber;
		}

		public static SGBigNumber operator -(SGBigNumber bigNumber, long value)
		{
			try
			{
				bigNumber._value = bigNumber._value - (decimal)value;

				bigNumber._bigNumber.Pennies = bigNumber._bigNumber.Pennies - value;
				if (bigNumber._bigNumber.Pennies < 0)
				{
					// Borrows just enough tokens to make pennies non-negative: -213 with a token
					// value of 100 borrows 3 and leaves 87.
					long borrowTokens = (long)Math.Ceiling(-(decimal)bigNumber._bigNumber.Pennies / bigNumber._TokenValue);
					bigNumber._bigNumber.Token = bigNumber._bigNumber.Token - borrowTokens;
					bigNumber._bigNumber.Pennies = bigNumber._bigNumber.Pennies + (long)(borrowTokens * bigNumber._TokenValue);
				}
			}
			catch (System.OverflowException e)
			{

			}

			return bigNumber;
		}
	}
}
