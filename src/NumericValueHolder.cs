#nullable enable
using System;
using System.Threading;

internal sealed class NumericValueHolder : NotifyingModel
{
	private ValueParsedHandler? parsedHandler;
	private long objectValue;
	private string stringValue = string.Empty;

	/// <summary>
	/// Initializes a new instance of the <see cref="NumericValueHolder"/> class.
	/// </summary>
	/// <param name="value">Initialize the value of the object.</param>
	public NumericValueHolder(long value) {
		ObjectValue = value;
		stringValue = NumberParser.igm(value, true);
	}

	/// <summary>
	/// Adds a handler that is invoked when the string value has been parsed.
	/// </summary>
	public void AddHandler(ValueParsedHandler handler) {
		ValueParsedHandler? current = parsedHandler;
		ValueParsedHandler? previous;
		do {
			previous = current;
			ValueParsedHandler? combined = (ValueParsedHandler?)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref parsedHandler, combined, previous);
		} while (!ReferenceEquals(current, previous));
	}

	/// <summary>
	/// Removes a handler that is invoked when the string value has been parsed.
	/// </summary>
	public void RemoveHandler(ValueParsedHandler handler) {
		ValueParsedHandler? current = parsedHandler;
		ValueParsedHandler? previous;
		do {
			previous = current;
			ValueParsedHandler? remaining = (ValueParsedHandler?)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref parsedHandler, remaining, previous);
		} while (!ReferenceEquals(current, previous));
	}

	/// <summary>
	/// Gets or sets the long value of this object.
	/// </summary>
	public long ObjectValue {
		get => objectValue;set => objectValue = value;
	}

	/// <summary>
	/// Gets or sets the string value of the object.
	/// </summary>
	public string StringValue {
		get => stringValue; set {
			if (value == null)
				throw new ArgumentNullException(StringTable2.net(-1980139881));
			if (stringValue != value) {
				stringValue = value;
				OnPropertyChanged(StringTable2.net(-1980139821));
			}
		}
	}

	protected override string GetValidationError(string propertyName) {
		if (propertyName == StringTable2.net(-1980139821)) {
			string? returnString;
			long returnValue = NumberParser.ihp(stringValue, long.MinValue, long.MaxValue, out returnString);
			if (returnString == null) {
				if (parsedHandler != null)
					returnString = parsedHandler(this, returnValue);
				if (string.IsNullOrEmpty(returnString))
					ObjectValue = returnValue;
			}
			NotifyDefaultChanged();
			return returnString;
		}
		return string.Empty;
	}

	/// <summary>
	/// Provides the conversion to string.
	/// </summary>
	/// <param name="sender">The sender of the event.</param>
	/// <param name="value">The current long value.</param>
	/// <returns>
	///     The formatted string.
	/// </returns>
	public delegate string? ValueParsedHandler(NumericValueHolder sender, long value);
}
