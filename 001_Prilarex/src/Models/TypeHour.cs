namespace Prilarex.Models
{
    /// <summary>
    /// Definição da Class <seealso cref="TypeHour"/> que serve para mostrar os tipos de horário no App
    /// </summary>
    public class TypeHour
    {
        /// <summary>
        /// Id do tipo de horário
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Nome do tipo de horário
        /// </summary>
        public string TypeHourName { get; set; }
    }
}
