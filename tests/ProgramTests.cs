/*
 * Runs the compiled program as a separate dotnet process from a temporary copy of the test output
 * folder, then checks its console output and exit code. The constructor makes the copy, each test
 * writes or reads Despertador.dll.config there through one or two calls to Ejecutar, and Dispose
 * deletes the folder afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Despertador.Tests
{
	/// <summary>
	/// Runs the built program as a process from a fresh copy of this output folder, so each test has its own
	/// Despertador.dll.config.
	/// </summary>
	public class ProgramTests : IDisposable
	{
		/// <summary>
		/// A new GUID per instance keeps the folders apart, since xUnit builds a fresh instance for
		/// each test.
		/// </summary>
		private readonly string sCarpeta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public ProgramTests()
		{
			Directory.CreateDirectory(sCarpeta);
			foreach (string sFichero in Directory.GetFiles(AppContext.BaseDirectory))
				File.Copy(sFichero, Path.Combine(sCarpeta, Path.GetFileName(sFichero)));
		}

		public void Dispose()
		{
			Directory.Delete(sCarpeta, true);
		}

		private string Ejecutar(int iCodigo, params string[] args)
		{
			ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
			info.ArgumentList.Add(Path.Combine(sCarpeta, "Despertador.dll"));
			foreach (string sArg in args)
				info.ArgumentList.Add(sArg);
			using (Process proceso = Process.Start(info))
			{
				// Output is read to the end before WaitForExit, so a full pipe cannot stall the
				// child process.
				string sSalida = proceso.StandardOutput.ReadToEnd();
				proceso.WaitForExit();
				Assert.Equal(iCodigo, proceso.ExitCode);
				// Dropping carriage returns lets the expected strings use plain "\n" on every
				// platform.
				return sSalida.Replace("\r", "");
			}
		}

		[Fact]
		public void Cargar_MuestraLaAlarmaDelConfig()
		{
			File.WriteAllText(Path.Combine(sCarpeta, "Despertador.dll.config"), "<configuration><appSettings>"
				+ "<add key='bLunes' value='True'/><add key='bMartes' value='False'/><add key='bMiercoles' value='True'/>"
				+ "<add key='bJueves' value='False'/><add key='bViernes' value='False'/><add key='bSabado' value='False'/>"
				+ "<add key='bDomingo' value='True'/><add key='iHora' value='7'/><add key='iMinutos' value='5'/><add key='RutaCancion' value='radio.mp3'/>"
				+ "<add key='NombreCiudad' value='Sevilla'/><add key='CodCiudad' value='2510911'/></appSettings></configuration>");

			// Minutos 5 prints as "05" through the {1:00} format, and the True days give
			// "L-X---D".
			Assert.Equal("Hora: 7:05\nDias: L-X---D\nCancion: radio.mp3\nCiudad: Sevilla (2510911)\n", Ejecutar(0));
		}

		[Fact]
		public void Grabar_GuardaLaAlarmaParaLaSiguienteEjecucion()
		{
			// The first run saves the alarm; the second run, with no arguments, only loads and
			// prints it.
			Ejecutar(0, "23", "8", "----V-D", "gallo.mp3", "Bilbao", "3128026");

			Assert.Equal("Hora: 23:08\nDias: ----V-D\nCancion: gallo.mp3\nCiudad: Bilbao (3128026)\n", Ejecutar(0));
		}

		[Fact]
		public void OtroNumeroDeArgumentos_NoGrabaNada()
		{
			string sConfig = Path.Combine(sCarpeta, "Despertador.dll.config");
			// This reads the config copied from the output folder, so the test needs that file to
			// be there.
			string sAntes = File.ReadAllText(sConfig);

			// Two arguments are neither 0 nor 6, so Main prints the usage line and returns 1
			// before Grabar.
			Ejecutar(1, "6", "45");

			Assert.Equal(sAntes, File.ReadAllText(sConfig));
		}
	}
}
