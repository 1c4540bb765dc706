using System;

namespace Despertador
{
	/// <summary>
	/// Started with no arguments, shows the saved alarm; with "hora minutos dias cancion ciudad codigo",
	/// saves that alarm first and then shows it.
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length != 0 && args.Length != 6)
			{
				Console.WriteLine("Uso: Despertador [hora minutos dias(LMXJV--) cancion ciudad codigo]");
				return 1;
			}

			DatosDespertador datos = new DatosDespertador();
			datos.Cargar();
			if (args.Length == 6)
			{
				datos.Hora = int.Parse(args[0]);
				datos.Minutos = int.Parse(args[1]);
				// One character a day, Monday first: '-' leaves that day without the alarm.
				datos.Lunes = args[2][0] != '-';
				datos.Martes = args[2][1] != '-';
				datos.Miercoles = args[2][2] != '-';
				datos.Jueves = args[2][3] != '-';
				datos.Viernes = args[2][4] != '-';
				datos.Sabado = args[2][5] != '-';
				datos.Domingo = args[2][6] != '-';
				datos.RutaCancion = args[3];
				datos.NombreCiudad = args[4];
				datos.CodigoCiudad = args[5];
				datos.Grabar();
			}

			Console.WriteLine("Hora: {0}:{1:00}", datos.Hora, datos.Minutos);
			Console.WriteLine("Dias: " + (datos.Lunes ? "L" : "-") + (datos.Martes ? "M" : "-") + (datos.Miercoles ? "X" : "-")
				+ (datos.Jueves ? "J" : "-") + (datos.Viernes ? "V" : "-") + (datos.Sabado ? "S" : "-") + (datos.Domingo ? "D" : "-"));
			Console.WriteLine("Cancion: " + datos.RutaCancion);
			Console.WriteLine("Ciudad: {0} ({1})", datos.NombreCiudad, datos.CodigoCiudad);
			return 0;
		}
	}
}
