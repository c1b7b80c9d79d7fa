/*
 * Supplies XAML with an array of enum items. The constructor checks that the given type is an enum
 * or a nullable enum and stores it. ProvideValue then lists the values of that type, keeps those
 * that IsVisible accepts and pairs each one with the text from GetDescription. The array is built
 * anew on every ProvideValue call, and each EnumItem exposes Value and Description for binding.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;


namespace App
{
    /// <summary>
    /// Extends <see cref="Enum"/> types so that they support UI-model binding.
    /// </summary>
    public sealed partial class EnumValuesExtension : MarkupExtension
    {
        private Type _enumType;

        /// <summary>
        /// A null type throws ArgumentNullException before SetEnumType runs, so any instance that
        /// gets constructed has a checked type stored.
        /// </summary>
        public EnumValuesExtension(Type enumType)
            => SetEnumType(enumType ?? throw new ArgumentNullException(nameof(enumType)));

        /// <summary>
        /// Returns the set enum type.
        /// </summary>
        /// <returns>The <see cref="Type"/> of enum.</returns>
        public Type GetEnumType() => _enumType;

        /// <summary>
        /// Sets the given type.
        /// </summary>
        /// <param name="enumType">Specified enum <see cref="Type"/>.</param>
        private void SetEnumType(Type enumType)
        {
            // The same type is already stored, so there is nothing to check or change.
            if (_enumType == enumType)
                return;

            // A nullable enum such as Color? is checked through its underlying Color and passes; a
            // non-enum type throws ArgumentException and leaves _enumType unchanged.
            var type = Nullable.GetUnderlyingType(enumType) ?? enumType;
            if (type.IsEnum is false)
                throw new ArgumentException("Type must represent an Enum.");

            // The type is stored as given, with any nullable wrapper kept.
            _enumType = enumType;
        }

        /// <summary>
        /// Pairs an enum value with its display description.
        /// </summary>
        public sealed class EnumItem
        {
            public string Description { get; set; }
            public object Value { get; set; }
        }

        /// <inheritdoc/>
        [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "Required by the base class.")]
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Values are boxed as object so the filter and the converter below can handle any enum
            // type.
            var enumType = GetEnumType();
            var enumValues = Enum.GetValues(Nullable.GetUnderlyingType(enumType) ?? enumType).Cast<object>();

            // Values rejected by IsVisible are dropped before conversion, and ToArray fixes the
            // result as an array.
            return enumValues.Where(IsEnumValueSettable)
                            .Select(ConvertToEnumerationMember)
                            .ToArray();
        }

        /// <summary>
        /// Determines whether given enum member is settable in the UI.
        /// </summary>
        private bool IsEnumValueSettable(object enumMember)
            => IsVisible(enumMember);

        /// <summary>
        /// Converts an enum member of <see cref="Enum"/> type to an
        /// <see cref="EnumItem"/> which contains its description
        /// and value.
        /// </summary>
        private EnumItem ConvertToEnumerationMember(object enumValue) => new()
        {
            Value = enumValue,
            Description = GetDescription(enumValue)
        };
    }
}
