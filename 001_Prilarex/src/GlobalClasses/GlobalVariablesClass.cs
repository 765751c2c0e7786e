/*
 * Holds app-wide state as public static fields that any screen or service can read and overwrite.
 * This includes the signed-in user's identifiers, Facebook sign-up data, search and refresh
 * markers, and club and market selections. It also holds counters and the back-end address and
 * token. Each field keeps its last written value for the life of the process unless code reassigns
 * it.
 */
namespace Prilarex.GlobalClasses
{
    using System.Collections.Generic;

    /// <summary>
    /// A static class, so it is never instantiated and one copy of every field is shared by all
    /// callers.
    /// </summary>
    public static class GlobalVariablesClass
    {
        #region Cache

        public static string ActivityMaster;
        #endregion
        public static string id_criptGlobal;
        public static string nomeFace;
        public static string emailFace;
        public static string cpfFace;
        public static string idFace;
        public static string msgStatusCadastro;
        public static string pontosPerfil;
        public static string msgStatusEditarPerfil;
        public static string idEncarte;
        public static string codigo_ERP;
        public static string idAlertas;
        public static string idPerfil;
        public static string idConfiguracoes;
        public static string statusCode;
        public static string nivel;
        public static string posicao;

        //LOGIN
        public static string email;
        public static string senha;

        public static string idCriptOfertas;
        public static bool pesquisaSearchOuVoz;

        public static string posicaoSegundo;
        public static string nivelSegundo;
        public static string pontProfileSegundo;

        public static string idClube;
        public static string id_nivel;
        public static string id_device;

        /// <summary>
        /// Int counters start at 0 and string fields at null until first assigned, so readers must
        /// handle null.
        /// </summary>
        public static int countLikeOrDislike;
        public static int count_noti;

        public static string device_id;

        public static int countLike;
        public static string nomeMercado;

        public static string device_id_noti;

        public static string registration_id;

        /// <summary>
        /// The back end's address, from PRILAREX_URL when it is set.
        /// </summary>
        public static readonly string urlPrilarex = System.Environment.GetEnvironmentVariable("PRILAREX_URL") ?? "https://service.example/webservices/";
        /// <summary>
        /// As a const, its value is copied into callers in other assemblies at compile time, so
        /// changing it requires rebuilding them.
        /// </summary>
        public const string token = "YOUR_API_TOKEN";

        /// <summary>
        /// Remains null until some code assigns a list.
        /// </summary>
        public static List<string> listadetagsFinal;

        public static string alertaConexaoLenta;

        /// <summary>
        /// Starts false, the same value the default would give.
        /// </summary>
        public static bool TarefaCanceleda = false;

        public static bool JaPesquisou = false;

        public static string idEncarteRefreshing;

        public static string pesquisaRefreshing;

        //Clubes
        public static string FotoPerfil;

        public static string CodigoDestaque;

        public static string NomeDestaque;

        public static string IdDestaque;

        public static string nomeClube;

        public static string idEncarteRefresh;

        public static string FilterPesquisa;

        //Clubes
        public static int Participando;

        public static string IdMercado;

        public static int countOffer;

        public static string IdMercadoSelected;

        public static string nomeEncarte;

        /// <summary>
        /// Starts at 0, matching the int default.
        /// </summary>
        public static int statusTypeNavigation = 0;

    }
}
