/*
 * Fixed set of account names, numbered from zero in the order they are declared.
 */
using UnityEngine;

public enum AccountName 
{
	JalvaNex,
	GarleTec,
	BrameFen,
	TalriZa,
	BrataLio,
	SelvaLin,
	RenbeBex
}
