// A plain stand-in for PhotoLine, the host image editor that the program reaches over COM on Windows.
// Its active document is the text file named by PHOTOLINE_DOCUMENT; it renders nothing.
using System.Collections.Generic;
using System.IO;

namespace PhotoLine
{
	public class Application
	{
		public document ActiveDocument
		{
			get
			{
				string path = System.Environment.GetEnvironmentVariable("PHOTOLINE_DOCUMENT");
				return path == null ? null : new document(path);
			}
		}
	}

	// One layer a line, indented one space a level under its parent; an unindented line is a new page's root layer.
	public class document : List<page>
	{
		public string Path;

		public document(string path)
		{
			Path = path;
			List<IPLLayer> parents = new List<IPLLayer>();
			foreach (string line in File.ReadAllLines(path))
			{
				IPLLayer layer = new IPLLayer();
				layer.Name = line.TrimStart(' ');
				int depth = line.Length - layer.Name.Length;
				if (depth == 0)
				{
					Add(new page { RootLayer = layer });
				}
				else
				{
					parents[depth - 1].Add(layer);
				}
				parents.RemoveRange(depth, parents.Count - depth);
				parents.Add(layer);
			}
		}
	}

	public class page
	{
		public IPLLayer RootLayer;
	}

	public class IPLLayer : List<IPLLayer>
	{
		public string Name;

		// Writes a blank PNG.
		public void Export(string fileName)
		{
			using (Stream file = File.Create(fileName))
			using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(1, 1))
			{
				image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
			}
		}
	}
}
