/*
 * Stores a weekly schedule (seven weekday flags, an hour and minute, a song path, and a city name
 * and code) in the executable's appSettings section. The constructor opens the configuration once,
 * and that object is shared by Cargar and Grabar. Cargar copies stored values into the fields, the
 * properties pass values straight through to the fields, and Grabar writes them back and saves.
 * Every key used must already exist in appSettings, because each indexer result is dereferenced
 * without a check.
 */
using System;

namespace Despertador
{
	public class DatosDespertador
	{
		private bool bLunes;
		private bool bMartes;
		private bool bMiercoles;
		private bool bJueves;
		private bool bViernes;
		private bool bSabado;
		private bool bDomingo;
		private decimal iHora;
		private decimal iMinutos;
		private string sRutaCancion;
        private string sNombreCiudad;
        private string sCodigoCiudad;

        /// <summary>
        /// ConfigurationUserLevel.None opens the application's own configuration file, not a
        /// per-user file, so every user of the executable shares these values.
        /// </summary>
        System.Configuration.Configuration config;


        public DatosDespertador()
        {
            config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Overwrites each existing key with the current field value. Booleans are written as
        /// "True" or "False", and decimals use current-culture ToString, so 7m becomes "7".
        /// </summary>
        public void Grabar()
        {
            config.AppSettings.Settings["bLunes"].Value = this.bLunes.ToString();
            config.AppSettings.Settings["bMartes"].Value = this.bMartes.ToString();
            config.AppSettings.Settings["bMiercoles"].Value = this.bMiercoles.ToString();
            config.AppSettings.Settings["bJueves"].Value = this.bJueves.ToString();
            config.AppSettings.Settings["bViernes"].Value = this.bViernes.ToString();
            config.AppSettings.Settings["bSabado"].Value = this.bSabado.ToString();
            config.AppSettings.Settings["bDomingo"].Value = this.bDomingo.ToString();
            config.AppSettings.Settings["iMinutos"].Value = this.iMinutos.ToString();
            config.AppSettings.Settings["iHora"].Value = this.iHora.ToString();
            config.AppSettings.Settings["RutaCancion"].Value = this.RutaCancion;
            config.AppSettings.Settings["NombreCiudad"].Value = this.sNombreCiudad;
            config.AppSettings.Settings["CodCiudad"].Value = this.sCodigoCiudad;


            // ConfigurationSaveMode.Modified writes only the properties that changed, so nothing
            // reaches disk unless this call runs after the assignments above.
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// Replaces every field with what is stored, so any property values set before this call
        /// are lost. Call it before editing if the stored state should be kept.
        /// </summary>
        public void Cargar()
        {

            this.sNombreCiudad = config.AppSettings.Settings["NombreCiudad"].Value;
            this.sCodigoCiudad = config.AppSettings.Settings["CodCiudad"].Value;
            
            // Convert.ToBoolean accepts "True" or "False" in any letter case, which matches what
            // Grabar writes. Other text throws FormatException.
            this.bLunes = Convert.ToBoolean(config.AppSettings.Settings["bLunes"].Value);
            this.bMartes = Convert.ToBoolean(config.AppSettings.Settings["bMartes"].Value);
            this.bMiercoles = Convert.ToBoolean(config.AppSettings.Settings["bMiercoles"].Value);
            this.bJueves = Convert.ToBoolean(config.AppSettings.Settings["bJueves"].Value);
            this.bViernes = Convert.ToBoolean(config.AppSettings.Settings["bViernes"].Value);
            this.bSabado = Convert.ToBoolean(config.AppSettings.Settings["bSabado"].Value);
            this.bDomingo = Convert.ToBoolean(config.AppSettings.Settings["bDomingo"].Value);
            // The Int32 result is widened into the decimal fields, so "30" becomes 30m. Text with
            // a fractional part, such as "7.5", cannot be parsed as an Int32.
            this.iMinutos = Convert.ToInt32(config.AppSettings.Settings["iMinutos"].Value);
            this.iHora = Convert.ToInt32(config.AppSettings.Settings["iHora"].Value);
            // This assigns through the property rather than the field, which has the same effect
            // because the setter only stores the value.
            this.RutaCancion = config.AppSettings.Settings["RutaCancion"].Value;
            
        }


        public string NombreCiudad
        {
            get { return this.sNombreCiudad; }
            set { this.sNombreCiudad=value;}
        }

        public string CodigoCiudad
        {
            get { return this.sCodigoCiudad; }
            set { this.sCodigoCiudad = value; }
        }


        public string RutaCancion
        {
            get { return this.sRutaCancion; }
            set { this.sRutaCancion=value; }
        }

        /// <summary>
        /// This is the same decimal that Grabar serializes and Cargar reads back as a whole number.
        /// </summary>
        public decimal Hora
        {
            get { return this.iHora; }
            set { this.iHora=value; }
        }

        public decimal Minutos
        {
            get { return this.iMinutos; }
            set { this.iMinutos=value; }
        }

        /// <summary>
        /// The seven weekday properties are independent flags, and any combination can be set,
        /// including none.
        /// </summary>
        public bool Lunes
        {
            get { return this.bLunes; }
            set { this.bLunes=value; }
        }
        
        public bool Martes
        {
            get { return this.bMartes; }
            set { this.bMartes=value; }
        }

        public bool Miercoles
        {
            get { return this.bMiercoles; }
            set { this.bMiercoles=value; }
        }

        public bool Jueves
        {
            get { return this.bJueves; }
            set { this.bJueves=value; }
        }

        public bool Viernes
        {
            get { return this.bViernes; }
            set { this.bViernes=value; }
        }

        public bool Sabado
        {
            get { return this.bSabado; }
            set { this.bSabado=value; }
        }

        public bool Domingo
        {
            get { return this.bDomingo; }
            set { this.bDomingo=value; }
        }
    }
}
