/*
 * Adds a gamerSid property to ShowOptions and marks it obsolete in favour of ShowOptions' own
 * gamerSid.
 */
using UnityEngine;
using UnityEngine.Advertisements.Optional;
namespace UnityEngine.Advertisements.Optional{
	public class ShowOptionsExtended : ShowOptions
	{
		[System.ObsoleteAttribute("Please use gamerSid on ShowOptions instead of ShowOptionsExtended")]
		public string gamerSid { get; set; }

}
}
