namespace BuscaMinas{
    /// <summary>
    /// Cada uno de los records por nombre y tiempo de la aplicación
    /// </summary>
    public class Score{
        /// <summary>
        /// Nombre del jugador
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Tiempo en segundos
        /// </summary>
        public int Time { get; set; }
    }
}
