namespace Prilarex.Models
{
   /// <summary>
   /// Definição da Class <seealso cref="TypeAddress"/> que serve para mostrar os tipos de endereço no App
   /// </summary>
   public class TypeAddress
    {
        /// <summary>
        /// Id do tipo de endereço
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Nome do tipo de endereço
        /// </summary>
        public string TypeAddressName { get; set; }
    }
}
