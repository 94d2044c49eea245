/*
 * Exports every layer of the active PhotoLine document as a PNG in the document's folder. Export
 * runs once at startup, before the form opens, and again on each button click. It walks each
 * page's layer tree depth-first, writing each parent layer before its children.
 */
using PhotoLine;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace PhotoLineScriptD
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button Replace;
		public static void Main()
		{
			Export();
			System.Windows.Forms.Application.Run(new Form1());
		}

		public static void Test()
		{
		}

		public Form1()
		{
			InitializeComponent();
		}

		private static void ExportLayer(PhotoLine.IPLLayer layer, string filePath)
		{
			// The output path is the folder, a backslash, the layer name and ".png", so layers
			// that share a name write to the same path.
			layer.Export(filePath + @"\" + layer.Name + ".png");
		}

		private static void ExportChildren(PhotoLine.IPLLayer layer, string filePath)
		{
			ExportLayer(layer, filePath);

			foreach (PhotoLine.IPLLayer c in layer)
			{
				ExportChildren(c, filePath);
			}
		}

		private static void Export()
		{
			PhotoLine.Application photoLine = new PhotoLine.Application();
			
			if (photoLine != null)
			{
				PhotoLine.document doc = photoLine.ActiveDocument;
				
				if (doc != null)
				{
					string filePath = doc.Path;
					if (filePath != null)
					{
						// For C:\art\pic.pln this keeps C:\art. A separator at index 0, or no
						// separator, leaves the path unchanged.
						int separator = filePath.LastIndexOf(@"\");
						if (separator > 0)
						{
							filePath = filePath.Substring(0, separator);
						}
					}

					foreach(PhotoLine.page p in doc)
					{
						ExportChildren(p.RootLayer, filePath);
					}
				}
			}


		}

		private void Replace_Click(object sender, EventArgs e)
		{
			Export();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.Replace = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Replace
			// 
			this.Replace.Location = new System.Drawing.Point(85, 86);
			this.Replace.Name = "Replace";
			this.Replace.Size = new System.Drawing.Size(116, 34);
			this.Replace.TabIndex = 0;
			this.Replace.Text = "Replace";
			this.Replace.UseVisualStyleBackColor = true;
			this.Replace.Click += new System.EventHandler(this.Replace_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.Controls.Add(this.Replace);
			this.Name = "Form1";
			this.Text = "Form1";
			this.ResumeLayout(false);
		}
	}
}
