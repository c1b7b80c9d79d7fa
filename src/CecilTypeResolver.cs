/*
 * Resolves type names written as text to Mono.Cecil type definitions by searching
 * AssemblyTypeIndex.AllTypes, and builds Cecil generic instances, array types and generic
 * parameters from parsed signatures. LookupTypeAndArgs is the entry point: it checks a cache keyed
 * by the lowercased name, and on a miss GetInternal tries several searches in turn, from an exact
 * full name down to a unique short name. Initialize must run first, because it fills the shared
 * TypeDefinition fields and the primitive alias map that GetInternal checks before any search.
 * GetTypeSize adds up instance field sizes using a fixed table, and ResolveSignatureType turns
 * TreeNode2 trees into TypeReferences, matching generic parameter names against the given owner
 * and containers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Mono.Cecil;
using Mono.Cecil.Rocks;

public static class CecilTypeResolver
{
	/// <summary>
	/// These stay null until Initialize assigns each one from ResolveType on the name listed there.
	/// </summary>
	internal static TypeDefinition ObjectTypeDef, ValueTypeDef, EnumTypeDef, DelegateTypeDef, ArrayTypeDef, StringTypeDef,
	                               ExceptionTypeDef, TaskTypeDef, ListTypeDef, NullableTypeDef, VoidTypeDef, AttributeTypeDef;
	private static readonly object CacheLock = new();

	private static List<ulong>? CachedHashes;

	/// <summary>
	/// Keys are CLR short names such as "Boolean", matched case-sensitively by GetInternal before
	/// any assembly search; ClearCaches leaves the map empty until Initialize runs again.
	/// </summary>
	private static Dictionary<string, TypeDefinition> _primitivesMap = new();

	/// <summary>
	/// Keyed by the invariant-lowercased lookup text, so "Int32" and "int32" share one entry;
	/// failed lookups are stored too, so a name that resolved to null keeps returning null until
	/// ClearCaches.
	/// </summary>
	private static readonly Dictionary<string, Tuple<TypeDefinition?, string[]>> TypeMap = new();

	/// <summary>
	/// Sizes in bytes, looked up by TypeReference.Name; the two pointer entries are set once, when
	/// the class is initialized, from ModuleLoader.Index.Is32Bit.
	/// </summary>
	private static readonly Dictionary<string, ulong> PrimitiveSizes = new(14)
	                                                                   {
		                                                                   {"Boolean", 1},
		                                                                   {"SByte", 1},
		                                                                   {"Byte", 1},
		                                                                   {"Char", 2},
		                                                                   {"Int16", 2},
		                                                                   {"UInt16", 2},
		                                                                   {"Single", 4},
		                                                                   {"Int32", 4},
		                                                                   {"UInt32", 4},
		                                                                   {"Double", 8},
		                                                                   {"Int64", 8},
		                                                                   {"UInt64", 8},
		                                                                   {
			                                                                   "UIntPtr", (ulong)(ModuleLoader.Index.Is32Bit
				                                                                   ? 4
				                                                                   : 8)
		                                                                   },
		                                                                   {
			                                                                   "IntPtr", (ulong)(ModuleLoader.Index.Is32Bit
				                                                                   ? 4
				                                                                   : 8)
		                                                                   }
	                                                                   };
	private static readonly Regex TypeMaybeGenericRegex = new(@"^([\w.]+)(?:\<([\w\,]+)\>)?$", RegexOptions.Compiled);
	private static readonly ConcurrentDictionary<string, string>    NullableTypeCache = new();
	private static readonly ConcurrentDictionary<Register2, string> TypeOfCache       = new();

	internal static void ClearCaches()
	{
		_primitivesMap.Clear();
		TypeMap.Clear();
		TypeExtensions.Cache.Clear();
	}

	/// <summary>
	/// Each ResolveType call here goes through the TypeMap cache, so the results stay cached; the
	/// alias map is rebuilt only after all twelve lookups.
	/// </summary>
	public static void Initialize()
	{
		ObjectTypeDef    = ResolveType("void");
		ValueTypeDef     = ResolveType("bool");
		EnumTypeDef      = ResolveType("int");
		DelegateTypeDef  = ResolveType("short");
		ArrayTypeDef     = ResolveType("long");
		StringTypeDef    = ResolveType("uint");
		ExceptionTypeDef = ResolveType("ushort");
		TaskTypeDef      = ResolveType("ulong");
		ListTypeDef      = ResolveType("string");
		NullableTypeDef  = ResolveType("float");
		VoidTypeDef      = ResolveType("double");
		AttributeTypeDef = ResolveType("object");
		_primitivesMap = new Dictionary<string, TypeDefinition>
		                 {
			                 {"Boolean", ValueTypeDef},
			                 {"Int32", EnumTypeDef},
			                 {"Int16", DelegateTypeDef},
			                 {"Int64", ArrayTypeDef},
			                 {"UInt32", StringTypeDef},
			                 {"String", ListTypeDef},
			                 {"UInt16", ExceptionTypeDef},
			                 {"UInt64", TaskTypeDef}
		                 };
	}

	/// <summary>
	/// Returns true only when the names match and either a composite, non-list node has the same
	/// Cecil full name, after unwrapping a generic instance to its element type, or a list node's
	/// child count equals the type's generic parameter count; a node that is only a wrapper always
	/// gives false.
	/// </summary>
	public static bool SignatureMatches(TreeNode2 node, TypeReference type)
	{
		if (!node.isComposite && !node.isWrapper && !node.isList)
			return false;

		if (node.definition.Name != type.Name)
			return false;

		if (node.isComposite && !node.isList)
		{
			if (type.IsGenericInstance)
				return SignatureMatches(node, ((GenericInstanceType)type).ElementType);

			return node.definition.ToCecilFullName() == type.FullName;
		}

		if (node.isComposite && node.isList)
			return type.HasGenericParameters && type.GenericParameters.Count == node.children.Length;

		return false;
	}

	public static TypeDefinition? ResolveType(string? value) => LookupTypeAndArgs(value).Item1;

	public static Tuple<TypeDefinition?, string[]> LookupTypeAndArgs(string? value)
	{
		// A null name returns an empty result and is not cached.
		if (value == null)
			return new Tuple<TypeDefinition?, string[]>(null, Array.Empty<string>());

		string valueLower = value.ToLower(CultureInfo.InvariantCulture);
		if (TypeMap.TryGetValue(valueLower, out Tuple<TypeDefinition?, string[]>? typeInfo))
			return typeInfo;

		Tuple<TypeDefinition?, string[]> tuple = GetInternal(value);
		TypeMap[valueLower] = tuple;
		return tuple;
	}

	private static Tuple<TypeDefinition?, string[]> GetInternal(string value)
	{
		string     input      = value;
		if (_primitivesMap.ContainsKey(input))
			return new Tuple<TypeDefinition?, string[]>(_primitivesMap[input], Array.Empty<string>());

		// The first search compares full names ignoring case and skips null entries; only when it
		// fails does the code below try array, generic and short-name forms.
		var type       = AssemblyTypeIndex.AllTypes.Find(x => string.Equals(x?.FullName, input, StringComparison.OrdinalIgnoreCase));
		var generics   = Array.Empty<string>();
		// An array suffix is dropped and the element name is looked up, so "int[]" returns the
		// same result as "int", and that result is cached under both keys.
		if (input.EndsWith("[]"))
		{
			value = input;
			return LookupTypeAndArgs(value[..^2]);
		}

		if (type == null && input.Contains('<'))
		{
			value = input;
			// This takes the text between the first '<' and the last character, assuming the name
			// ends in '>'. For "List<int>" the generics become ["int"] and the input becomes
			// "List`1".
			var substring = input.Substring(value.IndexOf('<', StringComparison.Ordinal) + 1,
			                                input.Length - 1   - (value.IndexOf('<', StringComparison.Ordinal) + 1));
			generics =  SplitGenerics(substring);
			input    =  input[..input.IndexOf('<', StringComparison.Ordinal)];
			if (!input.Contains("`"))
				input += "`" + generics.Length;

			// Unlike the first search, this comparison is exact and case-sensitive.
			type = AssemblyTypeIndex.AllTypes.Find(x => x.FullName == input);
		}

		if (type != null)
			return new Tuple<TypeDefinition?, string[]>(type, generics);

		value = "System." + input;
		type  = AssemblyTypeIndex.AllTypes.Find(x => x.FullName.Equals(value, StringComparison.OrdinalIgnoreCase));
		if (type != null)
			return new Tuple<TypeDefinition?, string[]>(type, generics);

		// Matching by short name is used only when exactly one type has that name; two or more
		// matches leave the type null.
		var groups = AssemblyTypeIndex.AllTypes.Where(x => x.Name.Equals(input, StringComparison.OrdinalIgnoreCase))
		                         .ToList();

		if (groups.Count == 1)
			type = groups.First();

		if (type != null || (!input.Contains("/") && !input.Contains(".")))
			return new Tuple<TypeDefinition?, string[]>(type, generics);

		// When the name contains '/' or '.', each full name with '/' turned into '.' is tested for
		// ending with the input, also with '/' turned into '.', and again only a single match is accepted.
		value  = input.Replace('/', '.');
		groups = AssemblyTypeIndex.AllTypes.Where(x => x.FullName.Replace('/', '.')
		                                           .EndsWith(value))
		                     .ToList();

		if (groups.Count == 1)
			type = groups.First();

		return new Tuple<TypeDefinition?, string[]>(type, generics);
	}

	/// <summary>
	/// Splits only at commas at nesting depth zero, so "Dictionary&lt;int,string&gt;,bool" gives
	/// ["Dictionary&lt;int,string&gt;", "bool"]. Spaces are kept, so "int, string" yields "
	/// string".
	/// </summary>
	private static string[] SplitGenerics(string value)
	{
		if (!value.Contains('<'))
			return value.Split(',');

		var              inner = 0;
		StringBuilder    current;
		int              i;
		char             c;
		var              items   = new List<string>();
		current = new StringBuilder();
		var text = value;
		for (i = 0; i < text.Length; i++)
		{
			c = text[i];
			if (c == '<')
				inner++;
			if (c == '>')
				inner--;
			if (inner == 0 && c == ',')
			{
				items.Add(current.ToString());
				current.Clear();
			}
			else
				current.Append(c);
		}

		items.Add(current.ToString());
		return items.ToArray();
	}

	private static TypeReference WithGenerics(this TypeReference type, TypeReference[] generics)
	{
		// Only type-level generic parameters are counted, and the argument count must equal that
		// number; the arguments are then added in order.
		List<GenericParameter> actual =
			type.GenericParameters.Where(static x => x.Type == GenericParameterType.Type).ToList();
		if (actual.Count != generics.Length)
			throw new ArgumentException($"Cannot make a generic instance of type {type} with {actual.Count} out of "
			                          + $"{actual.ToBracketedString()} type arguments with {generics.Length} in{generics.ToBracketedString()}");

		GenericInstanceType genericInstance = new(type);
		foreach (TypeReference generic in generics)
			genericInstance.GenericArguments.Add(generic);

		return genericInstance;
	}

	/// <summary>
	/// The copy keeps name, return type, calling convention and parameter types, but it drops
	/// parameter names and attributes. Generic parameters are recreated by name and owned by the
	/// new method, while the return and parameter types stay as written in the original.
	/// </summary>
	public static MethodReference InstantiateMethod(this MethodReference method, TypeReference[] generics)
	{
		MethodReference genericMethod = new(method.Name, method.ReturnType)
		                                {
			                                DeclaringType     = method.DeclaringType.WithGenerics(generics),
			                                HasThis           = method.HasThis,
			                                ExplicitThis      = method.ExplicitThis,
			                                CallingConvention = method.CallingConvention
		                                };

		foreach (ParameterDefinition parameter in method.Parameters)
			genericMethod.Parameters.Add(new ParameterDefinition(parameter.ParameterType));

		foreach (GenericParameter generic in method.GenericParameters)
			genericMethod.GenericParameters.Add(new GenericParameter(generic.Name, genericMethod));

		return genericMethod;
	}

	public static ulong GetTypeSize(TypeReference type)
	{
		// A non-primitive value type is sized as the plain sum of its instance field sizes, with
		// no padding. A field whose type is the same reference as the struct throws instead of
		// recursing forever.
		if (type is {IsValueType: true, IsPrimitive: false})
		{
			var definition = type.Resolve();
			if (definition != null)
				return (ulong)definition.Fields.Where(x => !x.IsStatic)
				                        .Select(x => x.FieldType)
				                        .Select(x =>
				                                {
					                                if (!ReferenceEquals(x, type))
						                                return GetTypeSize(x);
					                                throw new Exception($"[CodeUtilities] Found self-referencing " +
					                                                    $"{type} while attempting to determine the " +
					                                                    $"size of value type: {x}");
				                                })
				                        .Sum(static x => (long)x);
		}

		// Any name not in the table, including reference types and value types that cannot be
		// resolved, counts as pointer size: 8 on 64-bit, 4 on 32-bit.
		return PrimitiveSizes.TryGetValue(type.Name, out ulong size) ? size : PrimitiveSizes["UIntPtr"];
	}

	/// <summary>
	/// This recurses through nested ArrayTypes, so a jagged int[][] returns int.
	/// </summary>
	public static TypeReference GetInnermostElementType(this ArrayType array)
	{
		TypeReference elementType = array.ElementType;
		if (elementType is ArrayType inner)
			return GetInnermostElementType(inner);

		if (elementType != null)
			return elementType;

		HashUtil.ThrowIfNull(elementType);
		return null;
	}

	public static TypeReference? ResolveSignatureType(TreeNode2? spec,
	                                                  IGenericParameterProvider? pt,
	                                                  IGenericParameterProvider?[] containers)
	{
		if (spec == null)
			return null;

		TypeReference? type;
		// A plain composite is looked up directly, and a list node instantiates its definition
		// with its resolved children. For those children, the definition becomes the owner and the
		// current owner is added to the containers searched.
		if (!spec.isWrapper && spec.isComposite && !spec.isList)
			type = AssemblyTypeIndex.TypeDefinitions[spec.definition];
		else if (spec.isList)
		{
			TypeDefinition owner = AssemblyTypeIndex.TypeDefinitions[spec.definition];
			type = owner.WithGenerics(spec.children.Select(arg => ResolveSignatureType(arg, owner,
			                                                                           containers.Append(pt).ToArray()))
			                              .ToArray());
		} else if (spec.isWrapper)
		{
			// The inner type is resolved with no containers, then wrapped level times, so a level
			// of 2 gives T[][].
			type = ResolveSignatureType(spec.inner, pt, Array.Empty<IGenericParameterProvider>());
			for (int i = 0; i < spec.level; i++)
				type = type.MakeArrayType();
		} else
		{
			if (pt == null)
				throw new ArgumentException($"Non-generic TypeSpecification cannot be resolved to a GenericParameter: "
				                          + $"{spec}", nameof(pt));

			// Name lookup tries the owner first and then each container in order; if none has the
			// name, a new GenericParameter owned by pt is created.
			if (pt.GenericParameters.FirstOrDefault(x => x.Name == spec.text) is { } match)
				return match;
			foreach (var container in containers)
				if (container?.GenericParameters.FirstOrDefault(x => x.Name == spec.text) is { } var)
					return var;

			type = new GenericParameter(spec.text, pt);
		}

		return type;
	}

	/// <summary>
	/// Returns the offset from '0', so '7' gives 7, while a non-digit such as 'a' gives 49.
	/// </summary>
	public static int ToDigit(this char c) => c - '0';
}
