// Stand-in for the platform's list of the sound scenes of a media collection.
using System;
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.SoundScenes
{
	public class SceneCollection : List<SceneItem>
	{
		/// <summary>The scene with the given name (case-insensitive), or null.</summary>
		public SceneItem FindScene(string name)
		{
			if (name == null)
				return null;
			return Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
		}
	}
}
