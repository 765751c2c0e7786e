namespace Prilarex.Models
{
    /// <summary>
    /// Definição da Class <seealso cref="TypeDate"/> que serve para mostrar os tipos de data no App
    /// </summary>
    public class TypeDate
    {
        /// <summary>
        /// Id do tipo de data
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Nome do tipo de data
        /// </summary>
        public string TypeDateName { get; set; }
    }
}
