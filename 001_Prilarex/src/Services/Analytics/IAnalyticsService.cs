/*
 * Records page views, categorized events and errors, with a flag marking fatal errors.
 */
namespace Prilarex.Services.Analytics
{
    public interface IAnalyticsService
    {
        void RastrearPage(string nomePage);

        void RastrearEvento(string categoria, string evento);

        void RastrearErros(string mensagemErro, bool erroFatal);
    }
}
