/*
 * Holds an inspector-assigned list of particle systems, each tagged with a ParticleName, and Play
 * starts every one of them in one call.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace Particle
{
	[Serializable]
	public class ParticleItem
	{
		public ParticleName particleName;
		public ParticleSystem particleObject;
	}
	
	[HelpURL("https://docs.unity3d.com/ScriptReference/HelpURLAttribute.html")]
	public class ParticleManager : MonoBehaviour
	{
		[Header("Please Assign All Paricles Here")]
		public List<ParticleItem> particleItem = new List<ParticleItem>();
		
		public void Play()
		{
			// Plays the systems in list order; the ParticleName tags are not consulted here.
			for (int i = 0; i < particleItem.Count; i++)
			{
				particleItem[i].particleObject.Play();
			}
		}
	}
}
