/*
 * A TextBox that tints its background when its text will not parse as a number, falls outside
 * MinimumValue..MaximumValue, or has too many decimal places. KeyPress drops characters that are
 * not control keys, digits, '.', ',' or '-', and colors the box by testing the text the key would
 * produce at the caret. TextChanged then rechecks the whole text and raises ValueChanged on every
 * change. CanParseNumber treats any exception from GetValue as unparseable.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NorraLio.Lib.UserControls
{
	public class NumericTextbox : TextBox
	{
		private int _digitCount = 2;

		private double _minimumValue = -99999999999999.98;
		private double _maximumValue = 99999999999999.98;

		public NumericTextbox()
		{
			KeyPress += NumericTextbox_KeyPress;
			TextChanged += NumericTextbox_TextChanged;
		}

		public int DigitCount
		{
			get { return _digitCount; }
			set { _digitCount = value; }
		}

		private bool ContainsDelimiter(string text)
		{
			return text.IndexOf('.') != -1 || text.IndexOf(',') != -1;
		}
		private int DelimiterIndex(string text)
		{
			int result = text.IndexOf('.');
			if (result == -1)
				result = text.IndexOf(',');
			return result;
		}

		public double GetValue(string textForParse = "")
		{
			// An empty argument falls back to Text, so an empty candidate string is never parsed
			// itself. Backspace characters (char 8) are trimmed before parsing.
			string text = String.IsNullOrEmpty(textForParse) ? Text : textForParse;
			return Utils.ParseDoubleENUS(text.Trim(new[] { (char)8 }), DigitCount);
		}

		private bool CanParseNumber(string textForParse = "")
		{
			try
			{
				GetValue(textForParse);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public double MinimumValue
		{
			get { return _minimumValue; }
			set { _minimumValue = value; }
		}

		public double MaximumValue
		{
			get { return _maximumValue; }
			set { _maximumValue = value; }
		}

		public bool IsValid
		{
			get
			{
				return CanParseNumber() && GetValue() >= MinimumValue && GetValue() <= MaximumValue;
			}
		}

		public double? Value
		{
			get { return CanParseNumber() ? GetValue() : (double?)null; }
		}

		public delegate void ValueChangedDelegate();
		public event ValueChangedDelegate ValueChanged;
		protected virtual void OnValueChanged()
		{
			ValueChangedDelegate handler = ValueChanged;
			if (handler != null) handler();
		}

		#region Event Handlers

		private void NumericTextbox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A blocked key never lands, so the text and its color stay as they are.
			if (!char.IsControl(e.KeyChar)
			&& !char.IsDigit(e.KeyChar)
			&& (e.KeyChar != '.')
			&& (e.KeyChar != ',')
			&& e.KeyChar != '-')
			{
				e.Handled = true;
				return;
			}

			string targetText = (sender as TextBox).Text;
			int targetIndex = (sender as TextBox).SelectionStart;
			string afterModifiedText = targetText.Insert(targetIndex, e.KeyChar.ToString());
			bool canModifiedTextBeParsedToNumber = CanParseNumber(afterModifiedText);
			// The -1 placeholder is never range-checked, because the check below also requires the
			// text to be parseable.
			double modifiedTextAsNumber = canModifiedTextBeParsedToNumber ? GetValue(afterModifiedText) : -1;

			// A second delimiter, or a delimiter leaving more than DigitCount characters after it,
			// only tints the box; the key is still accepted. With DigitCount 2, typing '.' at
			// caret 1 in "1234" leaves 3 characters after it, so it flags.
			if ((e.KeyChar == '.' && targetText.IndexOf('.') > -1)
			|| (e.KeyChar == ',' && targetText.IndexOf(',') > -1)
			|| (e.KeyChar == '.' && targetText.Length - targetIndex > DigitCount)
			|| (e.KeyChar == ',' && targetText.Length - targetIndex > DigitCount))
			{
				SetErrorColor();
			}
			else
			{
				if (canModifiedTextBeParsedToNumber && (modifiedTextAsNumber < MinimumValue || modifiedTextAsNumber > MaximumValue))
				{
					SetErrorColor();
				}
				else
				{
					// With DigitCount 2, a digit typed at caret 4 in "1.25" gives 4 - 1 = 3 > 2,
					// so it flags.
					if (char.IsDigit(e.KeyChar)
						&& ContainsDelimiter(targetText)
						&& targetIndex > DelimiterIndex(targetText)
						&& targetText.Length - DelimiterIndex(targetText) > DigitCount)
					{
						SetErrorColor();
					}
					else
					{
						SetDefaultColor();
					}
				}
			}
		}


		private void SetErrorColor()
		{
			BackColor = Color.MistyRose;
		}
		private void NumericTextbox_TextChanged(object sender, EventArgs e)
		{
			// Empty text counts as valid here, although IsValid and Value treat it as unparseable
			// whenever GetValue throws on it.
			if (Text.Length > 0 && (!CanParseNumber() ||
				(GetValue() < MinimumValue || GetValue() > MaximumValue)))
			{
				SetErrorColor();
			}
			else
			{
				SetDefaultColor();
			}
			OnValueChanged();
		}

		private void SetDefaultColor()
		{
			BackColor = SystemColors.Window;
		}


		#endregion
	}
}
