/*
 * Answers assignability questions between Mono.Cecil types by walking resolved base-type chains
 * and declared interfaces. GetBaseTypes yields a type and then each resolved base, and the
 * token-comparing helpers run over that sequence. ImplementsInterface and HasBaseImplementing
 * recurse into each other through InheritsOrImplements. IsAssignableTo tries identity and token
 * checks first, then memoizes the slower walk per type and target in a shared concurrent cache.
 */
#nullable enable
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;

internal static class TypeExtensions
{
	internal static readonly ConcurrentDictionary<TypeDefinition, ConcurrentDictionary<TypeReference, bool>> Cache = new ConcurrentDictionary<TypeDefinition, ConcurrentDictionary<TypeReference, bool>>();

	public static bool HasBaseTypeMatching(this TypeReference type, TypeReference other)
	{
		// The chain starts with the type itself, so the inequality keeps a type from matching
		// itself; only a proper base with the same token counts.
		return type.MetadataToken != other.MetadataToken && type.GetBaseTypes().Any(baseType => baseType.MetadataToken == other.MetadataToken);
	}

	public static bool HasBaseImplementing(this TypeReference type, TypeReference interfaceType)
	{
		return type.GetBaseTypes().Any(baseType => ImplementsInterface(baseType, interfaceType));
	}

	public static bool ImplementsInterface(this TypeReference type, TypeReference interfaceType)
	{
		TypeDefinition definition = type.Resolve();
		if (definition == null)
		{
			return false;
		}
		return definition.Interfaces.Any(implementation => implementation.InterfaceType.Resolve() is TypeDefinition resolved && InheritsOrImplements(resolved, interfaceType));
	}

	public static bool InheritsOrImplements(TypeReference type, TypeReference other)
	{
		return type.MetadataToken == other.MetadataToken || HasBaseImplementing(type, other);
	}

	public static bool IsAssignableTo(this TypeDefinition? type, TypeReference? target)
	{
		if (type == null || target == null)
		{
			return false;
		}
		if (type == target)
		{
			return true;
		}
		MetadataToken value = type.MetadataToken;
		MetadataToken? metadataToken = target.Resolve()?.MetadataToken;
		if (value == metadataToken)
		{
			return true;
		}
		// If two threads race, TryAdd keeps the first stored dictionary or result, and the losing
		// thread only repeats work.
		if (!Cache.TryGetValue(type, out var results))
		{
			results = new ConcurrentDictionary<TypeReference, bool>();
			Cache.TryAdd(type, results);
		}
		if (results.TryGetValue(target, out var result))
		{
			return result;
		}
		// This walk looks for type in target's chain, so the cached value records whether target
		// derives from type or, for interfaces, implements it.
		result = HasBaseTypeMatching(target, type) || (type.IsInterface && HasBaseImplementing(target, type)) || IsFrameworkSubtype(type, target);
		results.TryAdd(target, result);
		return result;
	}

	public static IEnumerable<TypeReference> GetBaseTypes(this TypeReference type)
	{
		TypeReference? current = type;
		while (current != null)
		{
			yield return current;
			// The walk ends when a type cannot be resolved or has no base type, so an unresolvable
			// ancestor cuts the chain short.
			current = current.Resolve()?.BaseType?.Resolve();
		}
	}

	public static bool IsFrameworkSubtype(this TypeDefinition type, TypeReference target)
	{
		return type.FullName.StartsWith(StringTable2.net(-1980190221)) ? CecilTypeResolver.VoidTypeDef.IsAssignableTo(target) : false;
	}
}
