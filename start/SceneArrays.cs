// The host's part: a scene's Inspector lists are not in the tree. Their length is taken from the
// game's scripts themselves: the highest fixed index used with that list, in its own class's files
// (by its bare name) or anywhere (as a member, "x.list[3]").
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Start
{
	static class SceneArrays
	{
		static Dictionary<string, int> lengths;

		public static int Length(Type owner, string field)
		{
			if (lengths == null) lengths = Scan();
			int own = 0, member = 0;
			for (Type t = owner; t != null; t = t.BaseType)
			{
				int n;
				if (lengths.TryGetValue(t.Name + "." + field, out n)) own = Math.Max(own, n);
			}
			lengths.TryGetValue("." + field, out member);
			return Math.Max(own, member);
		}

		static Dictionary<string, int> Scan()
		{
			Dictionary<string, int> found = new Dictionary<string, int>();
			string src = FindSource();
			if (src == null) return found;
			Regex index = new Regex(@"(\.?)\b([A-Za-z_]\w*)\s*\[\s*(\d+)\s*\]");
			foreach (string file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
			{
				string owner = Path.GetFileName(file).Split('.')[0];
				foreach (Match m in index.Matches(File.ReadAllText(file)))
				{
					int n = int.Parse(m.Groups[3].Value) + 1;
					if (n > 64) continue;
					Raise(found, (m.Groups[1].Value == "." ? "" : owner) + "." + m.Groups[2].Value, n);
				}
			}
			return found;
		}

		static void Raise(Dictionary<string, int> found, string key, int n)
		{
			int old;
			if (!found.TryGetValue(key, out old) || n > old) found[key] = n;
		}

		static string FindSource()
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
			{
				string src = Path.Combine(d.FullName, "src");
				if (File.Exists(Path.Combine(src, "GameMain.cs"))) return src;
			}
			return null;
		}
	}
}
