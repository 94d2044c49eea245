/*
 * Tests set PHOTOLINE_DOCUMENT, build Form1 and click its Replace button, then check that every
 * layer of the named text document becomes a PNG in the document's folder, and that no document
 * adds no PNG to the working directory; Calculator.add is checked separately.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace PhotoLineScriptD
{
	public class ExportTests
	{
		private static void ClickReplace(string document)
		{
			// The stub's ActiveDocument reads this variable on every access, so null makes it
			// return no document.
			Environment.SetEnvironmentVariable("PHOTOLINE_DOCUMENT", document);
			using (Form1 form = new Form1())
			{
				form.Show();
				((System.Windows.Forms.Button)form.Controls["Replace"]).PerformClick();
			}
		}

		[Fact]
		public void ReplaceExportsEachLayerBesideTheDocument()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			// Parses as page a holding b holding c, plus page d: four layers, four PNGs.
			File.WriteAllLines(Path.Combine(folder, "doc.pld"), new[] { "a", " b", "  c", "d" });
			ClickReplace(folder.Replace('/', '\\') + @"\doc.pld");
			Assert.Equal(new[] { "a.png", "b.png", "c.png", "d.png" }, Directory.GetFiles(folder, "*.png").Select(Path.GetFileName).OrderBy(n => n));
		}

		[Fact]
		public void ReplaceWithNoDocumentWritesNothing()
		{
			string[] before = Directory.GetFiles(".", "*.png");
			ClickReplace(null);
			Assert.Equal(before, Directory.GetFiles(".", "*.png"));
		}
	}

	public class CalculatorTests
	{
		[Fact]
		public void AddSums()
		{
			Assert.Equal(3.5, Calculator.add(1, 2.5));
			// Summing two MaxValues overflows to infinity under IEEE double arithmetic.
			Assert.Equal(double.PositiveInfinity, Calculator.add(double.MaxValue, double.MaxValue));
			Assert.Equal(double.NaN, Calculator.add(double.NaN, 1));
		}
	}
}
