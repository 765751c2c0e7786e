// Stand-in for the app's back end: markets (list by distance, choice of the customer's market).
using System.Globalization;

static class Markets
{
    public static void Map(WebApplication app)
    {
        app.Post("retorna_mercados", form =>
        {
            var latitude = Store.Number(form["latitude"]);
            var longitude = Store.Number(form["longitude"]);
            var located = !double.IsNaN(latitude) && !double.IsNaN(longitude);
            var markets = Store.Data.Mercados
                .Select(m => (market: m, km: located ? Distance(latitude, longitude, m.Latitude, m.Longitude) : double.NaN))
                .OrderBy(x => located ? x.km : 0)
                .Select(x => new
                {
                    id = x.market.Id,
                    nome = x.market.Nome,
                    endereco = x.market.Endereco,
                    cidade = x.market.Cidade,
                    site = x.market.Site,
                    email = x.market.Email,
                    telefone = x.market.Telefone,
                    foto = x.market.Foto,
                    segunda = x.market.Segunda,
                    terca = x.market.Terca,
                    quarta = x.market.Quarta,
                    quinta = x.market.Quinta,
                    sexta = x.market.Sexta,
                    sabado = x.market.Sabado,
                    domingo = x.market.Domingo,
                    feriados = x.market.Feriados,
                    latitude = x.market.Latitude,
                    longitude = x.market.Longitude,
                    distancia = located ? x.km.ToString("0.0", Store.Brazil) + " km" : "",
                    ativo = IsOpen(x.market, DateTime.Now)
                })
                .ToList();
            return new { mensagem = "true", mercados = markets };
        });

        app.Post("seleciona_mercados", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return new { mensagem = "false", codigo = 1, retorno = "Cliente não encontrado." };
            }
            var chosen = form.All("dadoMercado");
            if (chosen.Length != 1)
            {
                return new { mensagem = "false", codigo = 2, retorno = "Escolha um mercado." };
            }
            var market = Store.Data.Mercados.FirstOrDefault(m => m.Id == chosen[0]);
            if (market == null)
            {
                return new { mensagem = "false", codigo = 3, retorno = "Mercado não encontrado." };
            }
            customer.Mercado = market.Id;
            return new { mensagem = "true", codigo = 0, retorno = market.Nome + " selecionado." };
        });
    }

    static double Distance(double latitude1, double longitude1, double latitude2, double longitude2)
    {
        const double earthKm = 6371;
        var dLatitude = (latitude2 - latitude1) * Math.PI / 180;
        var dLongitude = (longitude2 - longitude1) * Math.PI / 180;
        var a = Math.Pow(Math.Sin(dLatitude / 2), 2) +
                Math.Cos(latitude1 * Math.PI / 180) * Math.Cos(latitude2 * Math.PI / 180) * Math.Pow(Math.Sin(dLongitude / 2), 2);
        return earthKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
    }

    static bool IsOpen(Market market, DateTime now)
    {
        var hours = now.DayOfWeek switch
        {
            DayOfWeek.Monday => market.Segunda,
            DayOfWeek.Tuesday => market.Terca,
            DayOfWeek.Wednesday => market.Quarta,
            DayOfWeek.Thursday => market.Quinta,
            DayOfWeek.Friday => market.Sexta,
            DayOfWeek.Saturday => market.Sabado,
            _ => market.Domingo
        };
        var parts = (hours ?? "").Split(" às ");
        return parts.Length == 2
            && TimeSpan.TryParseExact(parts[0], @"hh\:mm", CultureInfo.InvariantCulture, out var opens)
            && TimeSpan.TryParseExact(parts[1], @"hh\:mm", CultureInfo.InvariantCulture, out var closes)
            && now.TimeOfDay >= opens && now.TimeOfDay < closes;
    }
}
