/// <summary>
/// Declares six static lookup tables from string keys to integer indexes: types and members keyed
/// by namespace and name in both orders, plus two additional tables. None has an initialiser, so
/// each stays null until it is assigned.
/// </summary>
internal class XmlObjectInfo
{
	internal static global::System.Collections.Generic.Dictionary<string, int> TypeIndexByNamespaceAndName;
	internal static global::System.Collections.Generic.Dictionary<string, int> TypeIndexByNameAndNamespace;
	internal static global::System.Collections.Generic.Dictionary<string, int> MemberIndexByNamespaceAndName;
	internal static global::System.Collections.Generic.Dictionary<string, int> MemberIndexByNameAndNamespace;
	internal static global::System.Collections.Generic.Dictionary<string, int> AdditionalTypeIndex;
	internal static global::System.Collections.Generic.Dictionary<string, int> AdditionalMemberIndex;
} // end of XmlObjectInfo class
