/*
 * Models the day's offers reply: a message, a return string, a banner string and a list of nested
 * OfertasDiaClasses products. No property has a JsonProperty attribute, so Json.NET binds each one
 * by its own name, such as Cofigo or Preco_normal.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prilarex.Models
{
    public class OfertasDiaClass
    {  
        public string Mensagem { get; set; }
        public string Cofigo { get; set; }
        public string Retorno { get; set; }
        public string Banner { get;  set; }
        public List<OfertasDiaClasses> Produtos { get; set; }

        public class OfertasDiaClasses
        {
            public string Id { get; set; }

            public string Codigo { get; set; }

            public string Nome { get; set; }

            public string AntesVirgula { get; set; }
            public string DepoisVirgula { get; set; }
            public string Preco_normal { get; set; }
            public string Preco { get; set; }
            public string Count { get; set; }
            public string Observacao { get; set; }
            public string Data_inicio { get; set; }
            public string Data_termino { get; set; }
            public string Foto { get; set; }
            public string Like { get; set; }
            public string ImgLike { get; set; }
            public string Validade { get; set; }
            /// <summary>
            /// Position is a double, Rotation an int, and WidthImage and HeightImage are strings,
            /// so each one is converted on its own terms.
            /// </summary>
            public double Position { get; set; }
            public string Title { get; set; }
            /// <summary>
            /// The default text stays unless the incoming JSON has a matching key. If it does, that
            /// value replaces the default, even when it is null.
            /// </summary>
            public string Descricao { get; set; } = "Somente hoje, oferta exclusiva para você";
            public int Price { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
            public string ImageSrc { get; set; }
            public int Rotation { get; set; }
            public string WidthImage { get; set; }
            public string HeightImage { get; set; }
            public bool VisibilityPrecoNormal { get; set; }

            public string Compartilhar { get; set; }
        }
    }
}
