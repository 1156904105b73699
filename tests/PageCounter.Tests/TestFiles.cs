/*
 * Creates test inputs in a fresh temporary folder: TIFFs through LibTiff, JPEGs through LibJpeg,
 * PDFs through PdfPig, plus hand-built page and document rows. The file helpers return the full
 * path they wrote, which the tests pass straight to PageScanner. Dispose deletes the folder and
 * everything in it.
 */
using System;
using System.IO;
using BitMiracle.LibJpeg.Classic;
using BitMiracle.LibTiff.Classic;
using Eldevo_Page_Counter;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Writer;

/// <summary>
/// Makes the files and rows that the tests count, in a folder of their own.
/// </summary>
internal sealed class TestFiles : IDisposable
{
	/// <summary>
	/// A new GUID for each instance gives every test its own folder, so tests do not share files.
	/// </summary>
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "pagecounter-" + Guid.NewGuid().ToString("N"));

	public TestFiles()
	{
		Directory.CreateDirectory(Folder);
	}

	public string PathOf(string name)
	{
		return Path.Combine(Folder, name);
	}

	/// <summary>
	/// An uncompressed TIFF of the given pages; a colormap makes it a palette image, and mode "a"
	/// adds the pages to the end of the file.
	/// </summary>
	public string Tiff(string name, int width, int height, int bits, int pages, float dpi, ushort[][] colormap = null, string mode = "w")
	{
		string path = PathOf(name);
		using (Tiff tiff = BitMiracle.LibTiff.Classic.Tiff.Open(path, mode))
		{
			for (int page = 0; page < pages; page++)
			{
				tiff.SetField(TiffTag.IMAGEWIDTH, width);
				tiff.SetField(TiffTag.IMAGELENGTH, height);
				tiff.SetField(TiffTag.BITSPERSAMPLE, bits);
				tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
				tiff.SetField(TiffTag.ROWSPERSTRIP, height);
				tiff.SetField(TiffTag.COMPRESSION, Compression.PACKBITS);
				tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
				// With no colormap the pages are min-is-white, which the tests use for 1-bit black
				// and white; with a colormap they are palette pages.
				tiff.SetField(TiffTag.PHOTOMETRIC, colormap == null ? Photometric.MINISWHITE : Photometric.PALETTE);
				if (colormap != null)
				{
					tiff.SetField(TiffTag.COLORMAP, colormap[0], colormap[1], colormap[2]);
				}
				tiff.SetField(TiffTag.XRESOLUTION, dpi);
				tiff.SetField(TiffTag.YRESOLUTION, dpi);
				tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
				tiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
				tiff.SetField(TiffTag.PAGENUMBER, page, pages);
				// Bytes per packed row, rounded up: 2550 pixels at 1 bit need (2550 + 7) / 8 = 319
				// bytes, and 85 pixels at 8 bits need 85.
				byte[] line = new byte[(width * bits + 7) / 8];
				for (int row = 0; row < height; row++)
				{
					tiff.WriteScanline(line, row);
				}
				// Closes this page's directory so that the next pass starts a new page; with mode
				// "a" the new pages go after those already in the file.
				tiff.WriteDirectory();
			}
		}
		return path;
	}

	public static ushort[][] Colormap(bool gray)
	{
		ushort[][] map = { new ushort[256], new ushort[256], new ushort[256] };
		for (int i = 0; i < 256; i++)
		{
			// Multiplying by 257 stretches 0–255 onto the 16-bit range 0–65535 that TIFF colormaps
			// use; the non-gray map keeps green at 0 and runs blue downward, so no entry has R = G
			// = B.
			map[0][i] = (ushort)(i * 257);
			map[1][i] = (ushort)(gray ? i * 257 : 0);
			map[2][i] = (ushort)(gray ? i * 257 : (255 - i) * 257);
		}
		return map;
	}

	/// <summary>
	/// A JPEG of one or three components; a density of 0 writes none.
	/// </summary>
	public string Jpeg(string name, int width, int height, int components, short dpi)
	{
		string path = PathOf(name);
		using (FileStream stream = File.Create(path))
		{
			jpeg_compress_struct jpeg = new jpeg_compress_struct();
			jpeg.jpeg_stdio_dest(stream);
			jpeg.Image_width = width;
			jpeg.Image_height = height;
			jpeg.Input_components = components;
			// The colour space must be set before jpeg_set_defaults, which reads it, and the
			// density after it, because the defaults overwrite the density.
			jpeg.In_color_space = components == 1 ? J_COLOR_SPACE.JCS_GRAYSCALE : J_COLOR_SPACE.JCS_RGB;
			jpeg.jpeg_set_defaults();
			jpeg.Density_unit = dpi == 0 ? DensityUnit.Unknown : DensityUnit.DotsInch;
			// An unknown unit with a 1:1 density states only an aspect ratio, not dots per inch.
			jpeg.X_density = dpi == 0 ? (short)1 : dpi;
			jpeg.Y_density = dpi == 0 ? (short)1 : dpi;
			jpeg.jpeg_start_compress(true);
			byte[][] line = { new byte[width * components] };
			for (int row = 0; row < height; row++)
			{
				jpeg.jpeg_write_scanlines(line, 1);
			}
			jpeg.jpeg_finish_compress();
		}
		return path;
	}

	public string Pdf(string name, params PageSize[] sizes)
	{
		PdfDocumentBuilder builder = new PdfDocumentBuilder();
		foreach (PageSize size in sizes)
		{
			builder.AddPage(size);
		}
		string path = PathOf(name);
		File.WriteAllBytes(path, builder.Build());
		return path;
	}

	/// <summary>
	/// A page row as PageScanner writes it, graded by the program's own size rules.
	/// </summary>
	public static CounterDataSet.PCDataRow AddPage(CounterDataSet dataSet, string document, int number, double height, double width, ColorScheme scheme)
	{
		CounterDataSet.PCDataRow row = dataSet.PCData().NewPCDataRow();
		row.Document = document;
		row.Page_Number = number;
		row.Page_Height = height;
		row.Page_Width = width;
		row.Color_Scheme = (int)scheme;
		row.Comments = string.Empty;
		// Millimetres are rounded to two places: 11 inches gives 279.4 and 8.5 gives 215.9.
		row.Page_HeightM = Math.Round(height * 25.4, 2);
		row.Page_WidthM = Math.Round(width * 25.4, 2);
		row.DPI = "300";
		dataSet.PCData().Rows.Add(row);
		// ISO grading takes the millimetre height and US grading the inch height; both are set
		// after the row is added to the table.
		row.size_MM = (int)IsoPaperSize.ToPaperKind(row.Page_WidthM, row.Page_HeightM);
		row.size_US = (int)UsPaperSize.ToPageSize(width, height);
		return row;
	}

	public static void AddDocument(CounterDataSet dataSet, string document, int pages)
	{
		CounterDataSet.DocumentInfoRow row = dataSet.DocumentInfo().NewDocumentInfoRow();
		row.Document = document;
		row.NumberOfPages = pages.ToString();
		dataSet.DocumentInfo().Rows.Add(row);
	}

	public void Dispose()
	{
		// An IOException, such as a file still held open, leaves the folder behind instead of
		// failing the test.
		try
		{
			Directory.Delete(Folder, true);
		}
		catch (IOException)
		{
		}
	}
}
