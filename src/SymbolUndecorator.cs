/*
 * Converts a decorated symbol string into readable declaration text by recursive descent over a
 * single cursor. Undecorate builds a ParseState, and ParseSymbol then splits into a data path
 * (ParseData) or a function path (ParseFunction). Both paths lean on ParseDataType, ParseModifier,
 * ParseClass and ParseArguments to consume the input left to right. All output words come from
 * StringTable2 lookups. Two NameBuffers are shared through the state: Names collects scope parts,
 * innermost first, and Backrefs records literals so that later digit codes can refer back to them.
 * Callers often shrink Count on these buffers to drop entries added during a sub-parse, so the
 * order of saves and restores matters. Every parser returns false or null on unexpected input, and
 * Undecorate then hands back the original string.
 */
using System.Collections.Generic;
using System.Text;

public static class SymbolUndecorator
{
	/// <summary>
	/// Bit flags that switch off parts of the output. Each parser tests the bits it cares about on
	/// state.Flags, which parsing can change for the rest of the symbol.
	/// </summary>
	[System.Flags]
	public enum UndecorateFlags
	{
		None = 0,
		NoLeadingUnderscores = 1,
		NoMsKeywords = 2,
		NoFunctionReturns = 4,
		NoAllocationLanguage = 16,
		NoMsThisType = 32,
		NoCvThisType = 64,
		/// <summary>
		/// Equal to 32 | 64, and ParseFunction drops the this-modifier only when both of those bits
		/// are set.
		/// </summary>
		NoThisType = 96,
		NoAccessSpecifiers = 128,
		NoMemberType = 512,
		/// <summary>
		/// Undecorate widens this into five other suppression bits, and ParseData and ParseFunction
		/// also clear modifiers, types and arguments when it is set.
		/// </summary>
		NameOnly = 4096,
		TypeOnly = 8192,
		NoComplexType = 32768
	}

	/// <summary>
	/// Returns the decoded text, or the input unchanged if any parser step fails, so a caller
	/// always gets a string back.
	/// </summary>
	public static string Undecorate(string name, UndecorateFlags flags)
	{
		// Setting NoAllocationLanguage here also makes ParseCallingConvention return with no
		// convention text at all.
		if ((flags & UndecorateFlags.NameOnly) == UndecorateFlags.NameOnly)
		{
			flags |= UndecorateFlags.NoFunctionReturns | UndecorateFlags.NoAllocationLanguage | UndecorateFlags.NoAccessSpecifiers | UndecorateFlags.NoMemberType | UndecorateFlags.NoComplexType;
		}
		ParseState state = new ParseState();
		state.Input = name;
		state.Flags = flags;
		// Position starts one before the first character so that the following Advance loads
		// Input[0] into Current.
		state.Position = -1;
		state.Advance();
		if (ParseSymbol(state, out string result)) { return result; }
		return name;
	}

	/// <summary>
	/// Entry point of the grammar, also re-entered from ParseClass for nested symbols. It reads an
	/// optional special-name code, then the scope names, then hands off on the next character: a
	/// digit selects ParseData, and an uppercase letter or '$' selects ParseFunction. The local
	/// kind carries the special-name category between the two halves: 1 and 2 take their name from
	/// the class, 3 appends the return type to the name, 4 returns at once, 5 shifts backrefs, and
	/// 6 appends bracketed arguments.
	/// </summary>
	private static bool ParseSymbol(ParseState state, out string result)
	{
		result = null;
		// With TypeOnly the whole input is read as a single data type, and the leading-'?' symbol
		// grammar is only tried if that fails.
		if ((state.Flags & UndecorateFlags.TypeOnly) == UndecorateFlags.TypeOnly && ParseDataType(state, out string type, out string suffix, null, false))
		{
			result = type + suffix;
			return true;
		}
		if (state.Current != '?') { return false; }
		state.Advance();
		int kind = 0;
		// A second '?' starts a special-name code, except for "??$" followed by something other
		// than '?', which is handled by the else branch as kind 5.
		if (state.Current == '?' && (state.Peek(1) != '$' || state.Peek(2) == '?'))
		{
			string operatorName = null;
			// For "??$?" the two characters "?$" are skipped, so the Advance in the switch below
			// reads the code letter that follows them.
			if (state.Peek(1) == '$') { kind = 6; state.Skip(2); }
			switch (state.Advance())
			{
				// Codes '0' and '1' carry no operator text. Their real name is filled in from the
				// enclosing class after ParseClass runs.
				case '0': kind = 1; break;
				case '1': kind = 2; break;
				case '2': operatorName = StringTable2.net(-1980212678); break;
				case '3': operatorName = StringTable2.net(-1980211755); break;
				case '4': operatorName = StringTable2.net(-1980211741); break;
				case '5': operatorName = StringTable2.net(-1980211725); break;
				case '6': operatorName = StringTable2.net(-1980211828); break;
				case '7': operatorName = StringTable2.net(-1980211811); break;
				case '8': operatorName = StringTable2.net(-1980211795); break;
				case '9': operatorName = StringTable2.net(-1980211778); break;
				case 'A': operatorName = StringTable2.net(-1980211889); break;
				// Kind 3 makes ParseFunction append the decoded return type to this name and not
				// print it in front.
				case 'B': operatorName = StringTable2.net(-1980211880); kind = 3; break;
				case 'C': operatorName = StringTable2.net(-1980211864); break;
				case 'D': operatorName = StringTable2.net(-1980211847); break;
				case 'E': operatorName = StringTable2.net(-1980211959); break;
				case 'F': operatorName = StringTable2.net(-1980211942); break;
				case 'G': operatorName = StringTable2.net(-1980211925); break;
				case 'H': operatorName = StringTable2.net(-1980211909); break;
				case 'I': operatorName = StringTable2.net(-1980212021); break;
				case 'J': operatorName = StringTable2.net(-1980212005); break;
				case 'K': operatorName = StringTable2.net(-1980211979); break;
				case 'L': operatorName = StringTable2.net(-1980212091); break;
				case 'M': operatorName = StringTable2.net(-1980212075); break;
				case 'N': operatorName = StringTable2.net(-1980212059); break;
				case 'O': operatorName = StringTable2.net(-1980212042); break;
				case 'P': operatorName = StringTable2.net(-1980212154); break;
				case 'Q': operatorName = StringTable2.net(-1980212137); break;
				case 'R': operatorName = StringTable2.net(-1980212121); break;
				case 'S': operatorName = StringTable2.net(-1980212112); break;
				case 'T': operatorName = StringTable2.net(-1980212224); break;
				case 'U': operatorName = StringTable2.net(-1980212208); break;
				case 'V': operatorName = StringTable2.net(-1980212192); break;
				case 'W': operatorName = StringTable2.net(-1980212175); break;
				case 'X': operatorName = StringTable2.net(-1980211262); break;
				case 'Y': operatorName = StringTable2.net(-1980211245); break;
				case 'Z': operatorName = StringTable2.net(-1980211220); break;
				case '_':
					switch (state.Advance())
					{
						case '0': operatorName = StringTable2.net(-1980211203); break;
						case '1': operatorName = StringTable2.net(-1980211314); break;
						case '2': operatorName = StringTable2.net(-1980211297); break;
						case '3': operatorName = StringTable2.net(-1980211287); break;
						case '4': operatorName = StringTable2.net(-1980211269); break;
						case '5': operatorName = StringTable2.net(-1980211372); break;
						case '6': operatorName = StringTable2.net(-1980211355); break;
						case '7': operatorName = StringTable2.net(-1980211338); break;
						case '8': operatorName = StringTable2.net(-1980211450); break;
						case '9': operatorName = StringTable2.net(-1980211434); break;
						case 'A': operatorName = StringTable2.net(-1980211420); break;
						case 'B': operatorName = StringTable2.net(-1980211413); break;
						// Kind 4 ends parsing right after the code, returning only this text with
						// no scope or signature.
						case 'C': operatorName = StringTable2.net(-1980211506); kind = 4; break;
						case 'D': operatorName = StringTable2.net(-1980211491); break;
						case 'E': operatorName = StringTable2.net(-1980211466); break;
						case 'F': operatorName = StringTable2.net(-1980211567); break;
						case 'G': operatorName = StringTable2.net(-1980211523); break;
						case 'H': operatorName = StringTable2.net(-1980211624); break;
						case 'I': operatorName = StringTable2.net(-1980211708); break;
						case 'J': operatorName = StringTable2.net(-1980211673); break;
						case 'K': operatorName = StringTable2.net(-1980214839); break;
						case 'L': operatorName = StringTable2.net(-1980214806); break;
						case 'M': operatorName = StringTable2.net(-1980214895); break;
						case 'N': operatorName = StringTable2.net(-1980214849); break;
						case 'O': operatorName = StringTable2.net(-1980214932); break;
						case 'R':
							// The remaining symbol is printed without a return type.
							state.Flags |= UndecorateFlags.NoFunctionReturns;
							switch (state.Advance())
							{
								case '0':
								{
									NameBuffer typeBackrefs = new NameBuffer();
									state.Advance();
									// The first call uses typeBackrefs and the second call does
									// not, so only the second result is checked and kept for the
									// name.
									ParseDataType(state, out string rttiType, out string rttiSuffix, typeBackrefs, false);
									if (!ParseDataType(state, out rttiType, out rttiSuffix, null, false)) { return false; }
									operatorName = rttiType + rttiSuffix + StringTable2.net(-1980215027);
									// Steps back one character so that the shared Advance after
									// the switch lands on the first scope character and does not
									// skip it.
									state.Skip(-1);
									break;
								}
								case '1':
								{
									state.Advance();
									// ParseNumber decodes four numbers in a row, such as "0A@"
									// which gives "1" and then "0". A null from a malformed number
									// is simply concatenated as an empty part.
									string first = ParseNumber(state);
									string second = ParseNumber(state);
									string third = ParseNumber(state);
									string fourth = ParseNumber(state);
									state.Skip(-1);
									operatorName = StringTable2.net(-1980215005) + first + StringTable2.net(-1980132946) + second + StringTable2.net(-1980132946) + third + StringTable2.net(-1980132946) + fourth + StringTable2.net(-1980215094);
									break;
								}
								case '2': operatorName = StringTable2.net(-1980215085); break;
								case '3': operatorName = StringTable2.net(-1980215055); break;
								case '4': operatorName = StringTable2.net(-1980215143); break;
							}
							break;
						case 'S': operatorName = StringTable2.net(-1980215226); break;
						case 'T': operatorName = StringTable2.net(-1980215204); break;
						case 'U': operatorName = StringTable2.net(-1980215290); break;
						case 'V': operatorName = StringTable2.net(-1980215277); break;
						case 'X': operatorName = StringTable2.net(-1980215253); break;
						case 'Y': operatorName = StringTable2.net(-1980214316); break;
						default: return false;
					}
					break;
				default: return false;
			}
			// Moves past the last code character so that the cursor is on the start of the scope
			// names.
			state.Advance();
			switch (kind)
			{
				case 1:
				case 2:
					// Kinds 1 and 2 push a placeholder as Names[0]. It is overwritten after the
					// class names are read, once Names[1] holds the class's own name.
					state.Names.Add(StringTable2.net(-1980214281));
					break;
				case 4:
					result = operatorName;
					return true;
				case 6:
					NameBuffer templateBackrefs = new NameBuffer();
					// The bracketed arguments use a fresh backref buffer, and afterwards
					// Backrefs.Count is reset to 0 so that literals read inside them cannot be
					// referenced by the scope names that follow.
					string arguments = ParseArguments(state, templateBackrefs, false, '<', '>');
					if (arguments != null) { operatorName += arguments; }
					state.Backrefs.Count = 0;
					state.Names.Add(operatorName);
					break;
				default:
					state.Names.Add(operatorName);
					break;
			}
		}
		else
		{
			// A symbol of the form "?$name@args" is decoded as a name alone and returned without
			// scope or signature.
			if (state.Current == '$')
			{
				state.Advance();
				result = ParseTemplateName(state);
				return result != null;
			}
			if (state.Current == '?' && state.Peek(1) == '$') { kind = 5; }
		}
		char current = state.Current;
		// '$' means no scope list follows, '@' means an empty scope, and anything else is read by
		// ParseClass up to its terminating '@'.
		if (current != '$')
		{
			if (current == '@') { state.Advance(); }
			else if (!ParseClass(state)) { return false; }
		}
		switch (kind)
		{
			case 1:
			case 2:
				// Kinds 1 and 2 need at least the placeholder plus one class name. Items[1] is the
				// innermost class, because names are pushed innermost first.
				if (state.Names.Count <= 1) { return false; }
				if (kind == 1) { state.Names.Items[0] = state.Names.Items[1]; }
				else { state.Names.Items[0] = StringTable2.net(-1980214394) + state.Names.Items[1]; }
				state.Flags |= UndecorateFlags.NoFunctionReturns;
				break;
			case 3:
				// Clearing this bit makes ParseFunction decode the return type even when NameOnly
				// set the bit, because for kind 3 that type becomes part of the name.
				state.Flags &= ~UndecorateFlags.NoFunctionReturns;
				break;
			case 5:
				// Shifts backref lookups by one, so digit '0' in the rest of the symbol refers to
				// the second recorded literal.
				state.Backrefs.Offset++;
				break;
		}
		if (state.Current >= '0' && state.Current <= '9') { return ParseData(state, out result); }
		return (state.Current >= 'A' && state.Current <= 'Z' || state.Current == '$') && ParseFunction(state, out result, kind == 3);
	}

	/// <summary>
	/// Builds the text for a variable-like symbol. The current digit picks the access text (0 to 2)
	/// and the storage form (0 to 5 typed, 6 or 7 modifier plus optional class, 8 or 9 name only).
	/// Parts are joined with the separator entry only between pieces that are present.
	/// </summary>
	private static bool ParseData(ParseState state, out string result)
	{
		string modifier, type, suffix;
		string access = null;
		string memberType = null;
		result = null;
		if ((state.Flags & UndecorateFlags.NoAccessSpecifiers) == 0)
		{
			switch (state.Current)
			{
				case '0': access = StringTable2.net(-1980214386); break;
				case '1': access = StringTable2.net(-1980214370); break;
				case '2': access = StringTable2.net(-1980214360); break;
			}
		}
		// Only digits 0 to 2 get the member-type text, which is the same entry ParseFunction uses
		// for its kinds 2 and 3.
		if ((state.Flags & UndecorateFlags.NoMemberType) == 0 && state.Current >= '0' && state.Current <= '2')
		{
			memberType = StringTable2.net(-1980214337);
		}
		// Joins every scope name before the type is parsed, because parsing the type may push more
		// names.
		string name = JoinNames(state, 0);
		char code = state.Current;
		state.Advance();
		switch (code)
		{
			case '0':
			case '1':
			case '2':
			case '3':
			case '4':
			case '5':
			{
				// Names that ParseDataType pushes while reading the type are dropped again after
				// it, so that Names holds only the symbol's own scope.
				int savedCount = state.Names.Count;
				NameBuffer backrefs = new NameBuffer();
				if (!ParseDataType(state, out type, out suffix, backrefs, false)) { return false; }
				if (!ParseModifier(state, out modifier, out string ptr64)) { return false; }
				// When both parts exist they are joined with the separator entry. When only ptr64
				// exists it becomes the whole modifier.
				if (modifier != null && ptr64 != null) { modifier = modifier + StringTable2.net(-1980135907) + ptr64; }
				else if (modifier == null) { modifier = ptr64; }
				state.Names.Count = savedCount;
				break;
			}
			case '6':
			case '7':
			{
				suffix = null;
				type = null;
				if (!ParseModifier(state, out modifier, out _)) { return false; }
				if (state.Current != '@')
				{
					string className = ParseClassString(state);
					if (className == null) { return false; }
					// The class read after the modifier is wrapped in two table entries and placed
					// after the name as a suffix.
					suffix = StringTable2.net(-1980214451) + className + StringTable2.net(-1980214446);
				}
				break;
			}
			case '8':
			case '9':
				suffix = null;
				type = null;
				modifier = null;
				break;
			default:
				return false;
		}
		if ((state.Flags & UndecorateFlags.NameOnly) == UndecorateFlags.NameOnly)
		{
			modifier = null;
			suffix = null;
			type = null;
		}
		// The separator between type and modifier appears only when both exist, and the one before
		// the name appears when either exists. For example, a type with no modifier gives type,
		// separator, name.
		result = access + memberType + type + (modifier != null && type != null ? StringTable2.net(-1980135907) : null) + modifier + (modifier != null || type != null ? StringTable2.net(-1980135907) : null) + name + suffix;
		return true;
	}

	/// <summary>
	/// Builds the text for a function-like symbol from its type code. A letter A to Z gives access
	/// as (code-'A')/8 and the member category as (code-'A')%8, while '$' codes carry extra
	/// adjustment numbers. It then reads the optional this-modifier, the calling convention, the
	/// return type and the argument list, and concatenates the parts that the flags leave in place.
	/// castOperator moves the return type into the name.
	/// </summary>
	private static bool ParseFunction(ParseState state, out string result, bool castOperator)
	{
		int accessIndex = -1;
		string access = null;
		string memberType = null;
		string thisModifier = null;
		bool hasArguments = true;
		bool hasReturn = true;
		char code = state.Current;
		state.Advance();
		result = null;
		if (code == '$')
		{
			// For '$' the next digit gives access in pairs: '0' and '1' give 0, '2' and '3' give
			// 1, '4' and '5' give 2. 'R' takes the digit after it, and 'B' leaves access unset.
			if (state.Current >= '0' && state.Current <= '5') { accessIndex = (state.Current - '0') / 2; }
			else if (state.Current == 'R') { accessIndex = (state.Peek(1) - '0') / 2; }
			else if (state.Current != 'B') { return false; }
		}
		else if (code >= 'A' && code <= 'Z') { accessIndex = (code - 'A') / 8; }
		else { return false; }
		switch (accessIndex)
		{
			case 0: access = StringTable2.net(-1980214386); break;
			case 1: access = StringTable2.net(-1980214370); break;
			case 2: access = StringTable2.net(-1980214360); break;
		}
		// Member categories 6 and 7 and all '$' codes get an extra table prefix. The separator
		// entry stands in when there is no access text, so the prefix is always followed by
		// something.
		if (code == '$' || (code - 'A') % 8 == 6 || (code - 'A') % 8 == 7)
		{
			access = StringTable2.net(-1980214437) + (access ?? StringTable2.net(-1980135907));
		}
		if (code == '$' && state.Current != 'B')
		{
			memberType = StringTable2.net(-1980214422);
		}
		else if (code <= 'X')
		{
			int memberKind = (code - 'A') % 8;
			// Categories 2 and 3 get one member-type entry and categories 4 to 7 get another.
			// Categories 0 and 1 get none, and codes Y and Z skip this test entirely.
			if (memberKind == 2 || memberKind == 3) { memberType = StringTable2.net(-1980214337); }
			else if (memberKind >= 4 && memberKind <= 7) { memberType = StringTable2.net(-1980214422); }
		}
		if ((state.Flags & UndecorateFlags.NoAccessSpecifiers) == UndecorateFlags.NoAccessSpecifiers) { access = null; }
		if ((state.Flags & UndecorateFlags.NoMemberType) == UndecorateFlags.NoMemberType) { memberType = null; }
		string name = JoinNames(state, 0);
		// Form "$B": a number then a required 'A'. The number is bracketed onto the name, and
		// neither arguments nor a return type follow.
		if (code == '$' && state.Current == 'B')
		{
			state.Advance();
			string offset = ParseNumber(state);
			if (offset == null || state.Current != 'A')
			{
				state.Advance();
				return false;
			}
			state.Advance();
			name = name + StringTable2.net(-1980131425) + offset + StringTable2.net(-1980214407);
			hasArguments = false;
			hasReturn = false;
		}
		else if (code == '$' && state.Current == 'R')
		{
			// Form "$R" skips the 'R' and its access digit and then reads four adjustment numbers.
			// Unlike "$B", a normal signature still follows.
			state.Skip(2);
			string first = ParseNumber(state);
			string second = ParseNumber(state);
			string third = ParseNumber(state);
			string fourth = ParseNumber(state);
			if (first == null || second == null || third == null || fourth == null) { return false; }
			name = name + StringTable2.net(-1980214508) + first + StringTable2.net(-1980132946) + second + StringTable2.net(-1980132946) + third + StringTable2.net(-1980132946) + fourth + StringTable2.net(-1980214489);
		}
		else if (code == '$')
		{
			// Any other '$' code skips its access digit and reads two adjustment numbers.
			state.Advance();
			string first = ParseNumber(state);
			string second = ParseNumber(state);
			if (first == null || second == null) { return false; }
			name = name + StringTable2.net(-1980214487) + first + StringTable2.net(-1980132946) + second + StringTable2.net(-1980214489);
		}
		else if ((code - 'A') % 8 == 6 || (code - 'A') % 8 == 7)
		{
			// Categories 6 and 7 carry one adjustment number before the signature.
			name = name + StringTable2.net(-1980214470) + ParseNumber(state) + StringTable2.net(-1980214489);
		}
		if (hasArguments)
		{
			// A this-modifier is present for '$' codes and for letters up to 'X' outside
			// categories 2 and 3. These categories get no member-type text or the second
			// member-type entry.
			if (code == '$' || code <= 'X' && (code - 'A') % 8 != 2 && (code - 'A') % 8 != 3)
			{
				if (!ParseModifier(state, out thisModifier, out string ptr64)) { return false; }
				if (thisModifier != null || ptr64 != null) { thisModifier = thisModifier + StringTable2.net(-1980135907) + ptr64; }
			}
		}
		// The convention character is read from the current position. On failure the cursor still
		// moves one step before returning.
		if (!ParseCallingConvention(state.Current, out string convention, out string exported, state.Flags))
		{
			state.Advance();
			return false;
		}
		state.Advance();
		NameBuffer backrefs = new NameBuffer();
		string returnType = null;
		string returnSuffix = null;
		// '@' in the return position stands for an omitted return type and is replaced by the same
		// table entry that GetSimpleType returns for 'X'.
		if (hasReturn && state.Current == '@')
		{
			returnType = StringTable2.net(-1980221956);
			returnSuffix = null;
			state.Advance();
		}
		else if (hasReturn && !ParseDataType(state, out returnType, out returnSuffix, backrefs, false))
		{
			return false;
		}
		if (!hasReturn || (state.Flags & UndecorateFlags.NoFunctionReturns) == UndecorateFlags.NoFunctionReturns)
		{
			returnSuffix = null;
			returnType = null;
		}
		// The decoded return type is appended to the name and then cleared, so it shows once, as
		// part of the name. If NoFunctionReturns was in force, nothing is appended here.
		if (castOperator)
		{
			name = name + returnType + returnSuffix;
			returnSuffix = null;
			returnType = null;
		}
		int savedCount = state.Names.Count;
		string arguments = null;
		if (hasArguments)
		{
			arguments = ParseArguments(state, backrefs, true, '(', ')');
			if (arguments == null) { return false; }
		}
		if ((state.Flags & UndecorateFlags.NameOnly) == UndecorateFlags.NameOnly)
		{
			thisModifier = null;
			arguments = null;
		}
		if ((state.Flags & UndecorateFlags.NoThisType) == UndecorateFlags.NoThisType) { thisModifier = null; }
		state.Names.Count = savedCount;
		// The separator after the return type is added only when there is no return suffix,
		// because a suffix means the return type wraps around the name.
		result = access + memberType + returnType + (returnType != null && returnSuffix == null ? StringTable2.net(-1980135907) : null) + convention + (convention != null ? StringTable2.net(-1980135907) : null) + exported + name + arguments + thisModifier + returnSuffix;
		return true;
	}

	/// <summary>
	/// Reads one type starting at the current character and returns it split into a prefix (type)
	/// and a part that follows the name (suffix). When inArguments is set and the type is not a
	/// single-letter code or a backref, the pair is appended to backrefs. A later digit d then
	/// looks up slots 2d and 2d+1: for example, '1' reads entries 2 and 3, the second remembered
	/// argument. The method returns true only if type ends up non-null.
	/// </summary>
	private static bool ParseDataType(ParseState state, out string type, out string suffix, NameBuffer backrefs, bool inArguments)
	{
		type = null;
		suffix = null;
		bool remember = true;
		char code = state.Current;
		state.Advance();
		switch (code)
		{
			case '_':
				// Two-character codes: '_' followed by a letter selects an extended type, and
				// unknown letters give null and so fail.
				type = GetExtendedType(state.Current);
				state.Advance();
				break;
			case 'C':
			case 'D':
			case 'E':
			case 'F':
			case 'G':
			case 'H':
			case 'I':
			case 'J':
			case 'K':
			case 'M':
			case 'N':
			case 'O':
			case 'X':
			case 'Z':
				type = GetSimpleType(code);
				// Single-letter types are never recorded as backrefs, so digit codes count only
				// the types that are longer to encode.
				remember = false;
				break;
			case 'T':
			case 'U':
			case 'V':
			case 'Y':
			{
				string className = ParseClassString(state);
				if (className == null) { return false; }
				// With NoComplexType the class name is left without the table prefix chosen by T,
				// U, V or Y.
				if ((state.Flags & UndecorateFlags.NoComplexType) != UndecorateFlags.NoComplexType)
				{
					switch (code)
					{
						case 'T': className = StringTable2.net(-1980217600) + className; break;
						case 'U': className = StringTable2.net(-1980217436) + className; break;
						case 'V': className = StringTable2.net(-1980217449) + className; break;
						case 'Y': className = StringTable2.net(-1980214581) + className; break;
					}
				}
				type = className;
				break;
			}
			case '?':
				// Inside an argument list, '?' followed by a number is printed as a numbered
				// placeholder and not as a modified type.
				if (inArguments)
				{
					string number = ParseNumber(state);
					if (number == null) { return false; }
					type = StringTable2.net(-1980214554) + number + StringTable2.net(-1980133518);
					break;
				}
				if (!ParseModifiedType(state, out type, out suffix, backrefs, '?', inArguments)) { return false; }
				break;
			case 'A':
			case 'B':
				if (!ParseModifiedType(state, out type, out suffix, backrefs, code, inArguments)) { return false; }
				break;
			case 'Q':
			case 'R':
			case 'S':
				// Q, R and S add qualifier text to a pointer only inside arguments. Elsewhere they
				// are read as a plain 'P'.
				if (!ParseModifiedType(state, out type, out suffix, backrefs, inArguments ? code : 'P', inArguments)) { return false; }
				break;
			case 'P':
				if (char.IsDigit(state.Current))
				{
					if (state.Current == '8')
					{
						// "P8" starts a pointer to a member function. The class, this-modifier,
						// convention, return type and arguments are read in that order, and Names
						// is trimmed back once they are read.
						int savedCount = state.Names.Count;
						state.Advance();
						string className = ParseClassString(state);
						if (className == null) { return false; }
						if (!ParseModifier(state, out string modifier, out string ptr64)) { return false; }
						if (modifier != null) { modifier = modifier + StringTable2.net(-1980135907) + ptr64; }
						else if (ptr64 != null) { modifier = StringTable2.net(-1980135907) + ptr64; }
						// NoAllocationLanguage is masked off for this call, so the convention is
						// still printed here even under NameOnly, unless NoMsKeywords is set.
						if (!ParseCallingConvention(state.Current, out string convention, out _, state.Flags & ~UndecorateFlags.NoAllocationLanguage))
						{
							state.Advance();
							return false;
						}
						state.Advance();
						if (!ParseDataType(state, out string returnType, out string returnSuffix, backrefs, false)) { return false; }
						string arguments = ParseArguments(state, backrefs, true, '(', ')');
						if (arguments == null) { return false; }
						state.Names.Count = savedCount;
						// The return type and the class name form the part before the declared
						// name, and the bracketed arguments plus modifier form the suffix that
						// follows it.
						type = returnType + returnSuffix + StringTable2.net(-1980163441) + convention + StringTable2.net(-1980135907) + className + StringTable2.net(-1980214535);
						suffix = StringTable2.net(-1980134362) + arguments + modifier;
						break;
					}
					// "P6" is a pointer to a plain function: the same layout as "P8", but with no
					// class or this-modifier.
					if (state.Current == '6')
					{
						int savedCount = state.Names.Count;
						state.Advance();
						if (!ParseCallingConvention(state.Current, out string convention, out _, state.Flags & ~UndecorateFlags.NoAllocationLanguage))
						{
							state.Advance();
							return false;
						}
						state.Advance();
						if (!ParseDataType(state, out string returnType, out string returnSuffix, backrefs, false)) { return false; }
						string arguments = ParseArguments(state, backrefs, true, '(', ')');
						if (arguments == null) { return false; }
						state.Names.Count = savedCount;
						type = returnType + returnSuffix + StringTable2.net(-1980163441) + convention + StringTable2.net(-1980137381);
						suffix = StringTable2.net(-1980134362) + arguments;
						break;
					}
					return false;
				}
				if (!ParseModifiedType(state, out type, out suffix, backrefs, 'P', inArguments)) { return false; }
				break;
			case 'W':
				// Only "W4" is accepted, and it is followed by the enum's scoped name.
				if (state.Current == '4')
				{
					state.Advance();
					string enumName = ParseClassString(state);
					if (enumName == null) { return false; }
					if ((state.Flags & UndecorateFlags.NoComplexType) == UndecorateFlags.NoComplexType)
					{
						type = enumName;
						break;
					}
					type = StringTable2.net(-1980217413) + enumName;
					break;
				}
				return false;
			case '0':
			case '1':
			case '2':
			case '3':
			case '4':
			case '5':
			case '6':
			case '7':
			case '8':
			case '9':
				// A digit is a reference back to an earlier argument type, so it fails when no
				// buffer is supplied, for example for a data symbol's own type.
				if (backrefs == null) { return false; }
				type = backrefs.Lookup((code - '0') * 2);
				suffix = backrefs.Lookup((code - '0') * 2 + 1);
				if (type == null) { return false; }
				remember = false;
				break;
			case '$':
			{
				// '$' codes carry values: '0' is a plain number, 'D' and 'Q' are a number wrapped
				// in table text, and 'F' and 'G' are two or three bracketed numbers.
				char kind = state.Current;
				state.Advance();
				switch (kind)
				{
					case '0':
						type = ParseNumber(state);
						if (type == null) { return false; }
						break;
					case 'D':
						type = ParseNumber(state);
						if (type == null) { return false; }
						type = StringTable2.net(-1980214653) + type + StringTable2.net(-1980133518);
						break;
					case 'F':
					{
						string first = ParseNumber(state);
						if (first == null) { return false; }
						string second = ParseNumber(state);
						if (second == null) { return false; }
						type = StringTable2.net(-1980131425) + first + StringTable2.net(-1980132946) + second + StringTable2.net(-1980131417);
						break;
					}
					case 'G':
					{
						string first = ParseNumber(state);
						if (first == null) { return false; }
						string second = ParseNumber(state);
						if (second == null) { return false; }
						string third = ParseNumber(state);
						if (third == null) { return false; }
						type = StringTable2.net(-1980131425) + first + StringTable2.net(-1980132946) + second + StringTable2.net(-1980132946) + third + StringTable2.net(-1980131417);
						break;
					}
					case 'Q':
						type = ParseNumber(state);
						if (type == null) { return false; }
						type = StringTable2.net(-1980214619) + type + StringTable2.net(-1980133518);
						break;
					case '$':
						if (state.Current == 'B')
						{
							int savedCount = state.Names.Count;
							string dimensions = null;
							state.Advance();
							// "$$BY" reads an array rank and then that many dimension numbers,
							// each wrapped in bracket entries from the table. For example, "Y0"
							// gives a rank of 1, since a single digit decodes to itself plus one.
							if (state.Current == 'Y')
							{
								state.Advance();
								string countText = ParseNumber(state);
								if (countText == null || !int.TryParse(countText, out int count)) { return false; }
								while (count-- > 0)
								{
									dimensions = dimensions + StringTable2.net(-1980117860) + ParseNumber(state) + StringTable2.net(-1980135915);
								}
							}
							if (!ParseDataType(state, out string elementType, out string elementSuffix, backrefs, false)) { return false; }
							if (dimensions != null) { type = elementType + StringTable2.net(-1980135907) + dimensions; }
							else { type = elementType; }
							suffix = elementSuffix;
							state.Names.Count = savedCount;
							break;
						}
						// After "$$" only 'B' and 'C' are handled. Any other character leaves type
						// null, so the method reports failure.
						if (state.Current != 'C') { break; }
						state.Advance();
						if (!ParseModifier(state, out string cvModifier, out _)) { return false; }
						if (!ParseDataType(state, out type, out suffix, backrefs, inArguments)) { return false; }
						// For "$$C", the cv modifier read first is printed after the type that
						// follows it.
						type = type + StringTable2.net(-1980135907) + cvModifier;
						break;
				}
				break;
			}
			default:
				return false;
		}
		// Null parts are stored as empty strings, so Lookup can tell a recorded empty suffix from
		// a slot past the end, which returns null.
		if (remember && backrefs != null && inArguments)
		{
			backrefs.Add(type ?? string.Empty);
			backrefs.Add(suffix ?? string.Empty);
		}
		return type != null;
	}

	/// <summary>
	/// Maps a convention letter to text. Letters pair up, so that the second letter of each pair
	/// (B, D, F, H, J, L) also yields the exported entry. K and L are valid with no convention.
	/// Either of the NoMsKeywords or NoAllocationLanguage bits yields nothing and accepts any
	/// letter without checking it.
	/// </summary>
	private static bool ParseCallingConvention(char code, out string convention, out string exported, UndecorateFlags flags)
	{
		convention = null;
		exported = null;
		if ((flags & (UndecorateFlags.NoMsKeywords | UndecorateFlags.NoAllocationLanguage)) != 0) { return true; }
		// NoLeadingUnderscores selects a second set of table entries for the same letters.
		if ((flags & UndecorateFlags.NoLeadingUnderscores) == UndecorateFlags.NoLeadingUnderscores)
		{
			if ((code - 'A') % 2 == 1) { exported = StringTable2.net(-1980214720); }
			switch (code)
			{
				case 'A':
				case 'B': convention = StringTable2.net(-1980214702); break;
				case 'C':
				case 'D': convention = StringTable2.net(-1980214682); break;
				case 'E':
				case 'F': convention = StringTable2.net(-1980214677); break;
				case 'G':
				case 'H': convention = StringTable2.net(-1980214662); break;
				case 'I':
				case 'J': convention = StringTable2.net(-1980214776); break;
				case 'M': convention = StringTable2.net(-1980214753); break;
				case 'K':
				case 'L': break;
				default: return false;
			}
			return true;
		}
		if ((code - 'A') % 2 == 1) { exported = StringTable2.net(-1980214739); }
		switch (code)
		{
			case 'A':
			case 'B': convention = StringTable2.net(-1980214727); break;
			case 'C':
			case 'D': convention = StringTable2.net(-1980213809); break;
			case 'E':
			case 'F': convention = StringTable2.net(-1980213794); break;
			case 'G':
			case 'H': convention = StringTable2.net(-1980213777); break;
			case 'I':
			case 'J': convention = StringTable2.net(-1980213761); break;
			case 'M': convention = StringTable2.net(-1980213880); break;
			case 'K':
			case 'L': break;
			default: return false;
		}
		return true;
	}

	/// <summary>
	/// Builds a pointer or reference wrapped around an inner type. An optional 'E' adds ptr64 text,
	/// kind chooses the pointer form ('?' has none), and then a cv modifier, optional array
	/// dimensions and the inner type follow. If ParseModifier fails, type stays null, so the
	/// calling ParseDataType then fails through its final check.
	/// </summary>
	private static bool ParseModifiedType(ParseState state, out string type, out string suffix, NameBuffer backrefs, char kind, bool inArguments)
	{
		type = null;
		suffix = null;
		string ptr64 = string.Empty;
		if (state.Current == 'E')
		{
			if ((state.Flags & UndecorateFlags.NoMsKeywords) != UndecorateFlags.NoMsKeywords)
			{
				if ((state.Flags & UndecorateFlags.NoLeadingUnderscores) == UndecorateFlags.NoLeadingUnderscores) { ptr64 = StringTable2.net(-1980213864); }
				else { ptr64 = StringTable2.net(-1980213843); }
			}
			state.Advance();
		}
		string pointer;
		switch (kind)
		{
			case 'A': pointer = StringTable2.net(-1980213828) + ptr64; break;
			case 'B': pointer = StringTable2.net(-1980213828) + ptr64 + StringTable2.net(-1980213947); break;
			case 'P': pointer = StringTable2.net(-1980213931) + ptr64; break;
			case 'Q': pointer = StringTable2.net(-1980213931) + ptr64 + StringTable2.net(-1980213922); break;
			case 'R': pointer = StringTable2.net(-1980213931) + ptr64 + StringTable2.net(-1980213947); break;
			case 'S': pointer = StringTable2.net(-1980213931) + ptr64 + StringTable2.net(-1980213917); break;
			case '?': pointer = string.Empty; break;
			default: return false;
		}
		if (ParseModifier(state, out string modifier, out _))
		{
			int savedCount = state.Names.Count;
			if (state.Current == 'Y')
			{
				state.Advance();
				string countText = ParseNumber(state);
				if (countText == null || !int.TryParse(countText, out int count)) { return false; }
				// Before wrapping for an array, a leading space is trimmed from the pointer text
				// when no modifier will precede it.
				if (pointer != null && pointer.Length > 0 && pointer[0] == ' ' && modifier == null) { pointer = pointer.Substring(1); }
				if (modifier != null)
				{
					// For arrays the modifier and pointer are wrapped in the table's opening and
					// closing entries, and each dimension is then appended in bracket entries.
					pointer = StringTable2.net(-1980163441) + modifier + pointer + StringTable2.net(-1980134362);
					modifier = null;
				}
				else
				{
					pointer = StringTable2.net(-1980163441) + pointer + StringTable2.net(-1980134362);
				}
				while (count-- > 0)
				{
					pointer = pointer + StringTable2.net(-1980117860) + ParseNumber(state) + StringTable2.net(-1980135915);
				}
			}
			if (!ParseDataType(state, out string innerType, out string innerSuffix, backrefs, false)) { return false; }
			if (modifier != null)
			{
				type = innerType + StringTable2.net(-1980135907) + modifier + pointer;
			}
			else
			{
				// Outside arguments, when the inner type already ends in '*' and the pointer text
				// is a space then '*', the space is dropped so that the asterisks sit together.
				if (!inArguments && pointer.Length >= 2 && pointer[1] == '*' && innerType[innerType.Length - 1] == '*') { pointer = pointer.Substring(1); }
				type = innerType + pointer;
			}
			suffix = innerSuffix;
			// Names pushed by the inner type are discarded so that they do not join the enclosing
			// symbol's scope.
			state.Names.Count = savedCount;
		}
		return true;
	}

	/// <summary>
	/// Reads an optional 'E' (ptr64 text unless NoMsKeywords is set) and then one cv code: 'A'
	/// means none, and B, C and D map to table entries. Any other code consumes a character and
	/// returns false, so callers see failure with modifier null.
	/// </summary>
	private static bool ParseModifier(ParseState state, out string modifier, out string ptr64)
	{
		ptr64 = null;
		if (state.Current == 'E')
		{
			if ((state.Flags & UndecorateFlags.NoMsKeywords) != UndecorateFlags.NoMsKeywords)
			{
				if ((state.Flags & UndecorateFlags.NoLeadingUnderscores) == UndecorateFlags.NoLeadingUnderscores) { ptr64 = StringTable2.net(-1980213895); }
				else { ptr64 = StringTable2.net(-1980214003); }
			}
			state.Advance();
		}
		switch (state.Current)
		{
			case 'A': modifier = null; break;
			case 'B': modifier = StringTable2.net(-1980213997); break;
			case 'C': modifier = StringTable2.net(-1980213977); break;
			case 'D': modifier = StringTable2.net(-1980213962); break;
			default:
				modifier = null;
				state.Advance();
				return false;
		}
		state.Advance();
		return true;
	}

	/// <summary>
	/// Reads a scope list and joins only the names it added. Names is always cut back to its
	/// earlier count, even on failure, so the caller's scope is unchanged.
	/// </summary>
	private static string ParseClassString(ParseState state)
	{
		int start = state.Names.Count;
		string result = null;
		if (ParseClass(state)) { result = JoinNames(state, start); }
		state.Names.Count = start;
		return result;
	}

	/// <summary>
	/// Walks from the newest entry down to start, so scopes that were stored innermost first come
	/// out outermost first. For example, Items [f, C, N] with start 0 give N, separator, C,
	/// separator, f, with no separator after the last one.
	/// </summary>
	private static string JoinNames(ParseState state, int start)
	{
		StringBuilder builder = new StringBuilder();
		for (int i = state.Names.Count - 1; i >= start; i--)
		{
			builder.Append(state.Names.Items[i]);
			if (i > start) { builder.Append(StringTable2.net(-1980155166)); }
		}
		return builder.ToString();
	}

	/// <summary>
	/// Reads scope parts until '@' and pushes each onto Names. A digit reuses a recorded literal
	/// through Backrefs, "?$" reads a bracketed-argument name, "??" reads a whole nested symbol,
	/// and '?' followed by a number gives a numbered part. Reaching the end of input without '@'
	/// fails.
	/// </summary>
	private static bool ParseClass(ParseState state)
	{
		string name = null;
		while (state.Current != '@')
		{
			char current = state.Current;
			if (current == '\0') { return false; }
			if (current >= '0' && current <= '9')
			{
				name = state.Backrefs.Lookup(state.Current - '0');
				state.Advance();
			}
			else if (current == '?')
			{
				switch (state.Advance())
				{
					case '$':
						state.Advance();
						name = ParseTemplateName(state);
						if (name != null) { state.Backrefs.Add(name); }
						break;
					case '?':
					{
						// A nested symbol gets its own Names buffer, and the Backrefs position is
						// restored afterwards so that literals recorded inside it are not visible
						// to the outer symbol. If the nested parse fails, name keeps its previous
						// value and is pushed again.
						NameBuffer savedNames = state.Names;
						int savedOffset = state.Backrefs.Offset;
						int savedCount = state.Backrefs.Count;
						state.Names = new NameBuffer();
						if (ParseSymbol(state, out string nested))
						{
							name = StringTable2.net(-1980189352) + nested + StringTable2.net(-1980133518);
						}
						state.Backrefs.Offset = savedOffset;
						state.Backrefs.Count = savedCount;
						state.Names = savedNames;
						break;
					}
					default:
						name = ParseNumber(state);
						if (name == null) { return false; }
						name = StringTable2.net(-1980189352) + name + StringTable2.net(-1980133518);
						break;
				}
			}
			else
			{
				name = ParseLiteral(state);
				if (name == null) { return false; }
			}
			if (name != null) { state.Names.Add(name); }
		}
		// Steps past the '@' that ended the scope list.
		state.Advance();
		return true;
	}

	/// <summary>
	/// Decodes a number: an optional '?' marks it negative, a single digit d means d+1, and a run
	/// of A to P is base 16 (A=0 to P=15) that must end with '@'. For example, '0' gives "1", "BA@"
	/// gives 1*16+0 = 16, and "?C@" gives the minus entry followed by "2".
	/// </summary>
	private static string ParseNumber(ParseState state)
	{
		bool negative = false;
		int value = 0;
		if (state.Current == '?')
		{
			negative = true;
			state.Advance();
		}
		if (state.Current >= '0' && state.Current <= '9')
		{
			value = state.Current - '0' + 1;
			state.Advance();
		}
		else if (state.Current >= 'A' && state.Current <= 'P')
		{
			while (state.Current >= 'A' && state.Current <= 'P')
			{
				value *= 16;
				value += state.Current - 'A';
				state.Advance();
			}
			if (state.Current != '@') { return null; }
			state.Advance();
		}
		else
		{
			return null;
		}
		// The value is printed as unsigned, so a run that overflows int shows as its unsigned bit
		// pattern and not as a negative number.
		string text = ((uint)value).ToString();
		if (negative) { text = StringTable2.net(-1980130294) + text; }
		return text;
	}

	/// <summary>
	/// Reads a literal name and its bracketed argument list. Backrefs.Offset is moved to the
	/// current end of the list so that digit references inside start counting at this name, and the
	/// backref position and Names count are restored on every path.
	/// </summary>
	private static string ParseTemplateName(ParseState state)
	{
		int backrefCount = state.Backrefs.Count;
		int backrefOffset = state.Backrefs.Offset;
		int nameCount = state.Names.Count;
		state.Backrefs.Offset = state.Backrefs.Count;
		string name = ParseLiteral(state);
		if (name == null)
		{
			state.Backrefs.Offset = backrefOffset;
			return null;
		}
		NameBuffer argumentBackrefs = new NameBuffer();
		string arguments = ParseArguments(state, argumentBackrefs, false, '<', '>');
		if (arguments != null) { name += arguments; }
		state.Backrefs.Count = backrefCount;
		state.Backrefs.Offset = backrefOffset;
		state.Names.Count = nameCount;
		return name;
	}

	/// <summary>
	/// Reads argument types until '@', '\0', or a stop type. Under zTerminated, the 'X' table entry
	/// ends the list without being added, and a closing 'Z' is required. The 'Z' table entry is
	/// added and also ends the list. An empty list, or one holding only the 'X' entry, is printed
	/// as that entry between the open and close characters.
	/// </summary>
	private static string ParseArguments(ParseState state, NameBuffer backrefs, bool zTerminated, char open, char close)
	{
		List<string> arguments = new List<string>();
		while (state.Current != '\0')
		{
			if (state.Current == '@')
			{
				state.Advance();
				break;
			}
			if (!ParseDataType(state, out string type, out string suffix, backrefs, true)) { return null; }
			if (zTerminated && type == StringTable2.net(-1980221956)) { break; }
			arguments.Add(type + suffix);
			if (type == StringTable2.net(-1980200695)) { break; }
		}
		if (zTerminated)
		{
			if (state.Current != 'Z')
			{
				state.Advance();
				return null;
			}
			state.Advance();
		}
		if (arguments.Count == 0 || arguments.Count == 1 && arguments[0] == StringTable2.net(-1980221956))
		{
			return string.Concat(open.ToString(), StringTable2.net(-1980221956), close.ToString());
		}
		string joined = string.Join(StringTable2.net(-1980132946), arguments);
		// When the last argument already ends with '>', a different closing entry from the table
		// is used instead of the bare close character.
		if (close == '>' && joined[joined.Length - 1] == '>')
		{
			return string.Concat(open.ToString(), joined, StringTable2.net(-1980214077));
		}
		return string.Concat(open.ToString(), joined, close.ToString());
	}

	/// <summary>
	/// Consumes identifier characters up to '@' and records the text in Backrefs so that later
	/// digit codes can name it. End of input gives '\0', which is not an allowed character, so an
	/// unterminated literal returns null.
	/// </summary>
	private static string ParseLiteral(ParseState state)
	{
		int start = state.Position;
		do
		{
			char current = state.Current;
			if ((current < 'A' || current > 'Z') && (current < 'a' || current > 'z') && (current < '0' || current > '9')
				&& current != '_' && current != '$' && current != '<' && current != '>' && current != '-')
			{
				return null;
			}
		} while (state.Advance() != '@');
		// The substring excludes the '@', which is skipped by the Advance that follows.
		string name = state.Input.Substring(start, state.Position - start);
		state.Backrefs.Add(name);
		state.Advance();
		return name;
	}

	/// <summary>
	/// Maps the single-letter types that ParseDataType never records as backrefs. 'X' and 'Z' also
	/// serve as list markers in ParseArguments.
	/// </summary>
	private static string GetSimpleType(char code)
	{
		switch (code)
		{
			case 'C': return StringTable2.net(-1980214060);
			case 'D': return StringTable2.net(-1980222073);
			case 'E': return StringTable2.net(-1980214042);
			case 'F': return StringTable2.net(-1980226225);
			case 'G': return StringTable2.net(-1980214030);
			case 'H': return StringTable2.net(-1980190056);
			case 'I': return StringTable2.net(-1980214129);
			case 'J': return StringTable2.net(-1980189956);
			case 'K': return StringTable2.net(-1980214118);
			case 'M': return StringTable2.net(-1980190073);
			case 'N': return StringTable2.net(-1980190069);
			case 'O': return StringTable2.net(-1980214090);
			case 'X': return StringTable2.net(-1980221956);
			case 'Z': return StringTable2.net(-1980200695);
			default: return null;
		}
	}

	/// <summary>
	/// Maps the letter after '_' to a type. Any letter not listed gives null, and ParseDataType
	/// then fails.
	/// </summary>
	private static string GetExtendedType(char code)
	{
		switch (code)
		{
			case 'D': return StringTable2.net(-1980214208);
			case 'E': return StringTable2.net(-1980214187);
			case 'F': return StringTable2.net(-1980214173);
			case 'G': return StringTable2.net(-1980214159);
			case 'H': return StringTable2.net(-1980214264);
			case 'I': return StringTable2.net(-1980214242);
			case 'J': return StringTable2.net(-1980214219);
			case 'K': return StringTable2.net(-1980214213);
			case 'L': return StringTable2.net(-1980213294);
			case 'M': return StringTable2.net(-1980213279);
			case 'N': return StringTable2.net(-1980190046);
			case 'W': return StringTable2.net(-1980213255);
			default: return null;
		}
	}

	/// <summary>
	/// A growable string stack whose Count can be lowered to discard entries without clearing them.
	/// Add then overwrites from Count onward. Offset shifts Lookup's index base and does not affect
	/// Add.
	/// </summary>
	private sealed class NameBuffer
	{
		public int Offset;
		public int Count;
		public List<string> Items;

		public void Add(string name)
		{
			if (Items == null) { Items = new List<string>(); }
			// Appends when the stack is at full size, and otherwise reuses the slot at Count left
			// over from an earlier truncation.
			if (Count == Items.Count)
			{
				Items.Add(name);
				Count++;
				return;
			}
			Items[Count] = name;
			Count++;
		}

		public string Lookup(int index)
		{
			// The bound check uses Items.Count and not Count, so an index that is negative or out
			// of range returns null instead of throwing.
			if (Items == null || Offset + index >= Items.Count) { return null; }
			return Items[Offset + index];
		}
	}

	/// <summary>
	/// The parse cursor plus shared buffers. Current always mirrors Input[Position], or '\0' once
	/// Position reaches Input.Length, so parsers test Current and never read past the end.
	/// </summary>
	private sealed class ParseState
	{
		public string Input;
		public UndecorateFlags Flags;
		public int Position;
		public char Current;
		public NameBuffer Names = new NameBuffer();
		public NameBuffer Backrefs = new NameBuffer();

		/// <summary>
		/// Moves one character forward and returns the new current character. At the end it parks
		/// Position at Input.Length and keeps returning '\0'.
		/// </summary>
		public char Advance()
		{
			if (Position + 1 >= Input.Length)
			{
				Position = Input.Length;
				Current = '\0';
				return '\0';
			}
			Position++;
			Current = Input[Position];
			return Current;
		}

		/// <summary>
		/// Looks ahead without moving. Offset 0 is the current character, and positions past the
		/// end give '\0'.
		/// </summary>
		public char Peek(int offset)
		{
			if (Position + offset < Input.Length) { return Input[Position + offset]; }
			return '\0';
		}

		/// <summary>
		/// Moves by count, which may be negative as in ParseSymbol's step back. Going past the end
		/// is clamped like Advance.
		/// </summary>
		public void Skip(int count)
		{
			Position += count;
			if (Position >= Input.Length)
			{
				Position = Input.Length;
				Current = '\0';
				return;
			}
			Current = Input[Position];
		}

		/// <summary>
		/// Shows the input that has not yet been consumed, or an empty string when the cursor is
		/// outside the input.
		/// </summary>
		public override string ToString()
		{
			if (Position < 0 || Position >= Input.Length) { return string.Empty; }
			return Input.Substring(Position);
		}
	}
}
