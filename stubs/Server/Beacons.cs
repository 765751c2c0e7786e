// Stand-in for the app's back end: in-store beacons (markets with beacons, their departments, offers near a beacon, or of a department chosen by hand).
static class Beacons
{
    public static void Map(WebApplication app)
    {
        app.Post("retorna_mercados_beacon", form =>
        {
            var markets = Store.Data.Mercados.Where(m => m.Departamentos.Any(d => d.Beacons.Count > 0)).ToList();
            return new
            {
                mensagem = markets.Count > 0 ? "true" : "false",
                mercados = markets.Select(m => new { id = m.Id, nome = m.Nome, endereco = m.Endereco, cidade = m.Cidade })
            };
        });

        app.Post("retorna_departamentos_beacon", form =>
        {
            var market = Store.Data.Mercados.FirstOrDefault(m => m.Id == form["idMercado"]);
            var beacons = market?.Departamentos
                .SelectMany(d => d.Beacons.Select(b => new { id = d.Id, nome = d.Nome, uuid = b.Uuid, major = b.Major, minor = b.Minor }))
                .ToList();
            if (beacons == null || beacons.Count == 0)
            {
                return new { mensagem = "false", codigo = "1", retorno = "Nenhum Beacon Cadastrado" };
            }
            return new { mensagem = "true", codigo = "0", beacons };
        });

        app.Post("retorna_ofertas_beacon", form =>
        {
            var customer = form.Customer;
            var found = Store.Data.Mercados
                .SelectMany(m => m.Departamentos.Select(d => (market: m, department: d)))
                .FirstOrDefault(x => x.department.Id == form["idDepartamento"] || x.department.Beacons.Any(b =>
                    string.Equals(b.Uuid, form["id"], StringComparison.OrdinalIgnoreCase) && b.Major == form["major"] && b.Minor == form["minor"]));
            if (found.department == null)
            {
                return new { mensagem = "false", codigo = "1", titulo = "Nenhuma oferta por perto" };
            }
            var products = found.department.Ofertas.Select(Store.Product).ToList();
            var onList = customer?.Lista
                .Where(i => found.department.Ofertas.Contains(i.Codigo))
                .Select(i => Store.Product(i.Codigo))
                .Select(p => new { id = p.Id, codigo = p.Codigo, nome = p.Nome, preco = Store.Money(p.PorPreco), unidade = p.Unidade })
                .ToList();
            return new
            {
                mensagem = "true",
                codigo = "0",
                titulo = found.market.Nome + " - " + found.department.Nome,
                banner = found.department.Banner,
                ofertas = Store.Rows(products, customer),
                count_ofertas = products.Count,
                produtos = onList ?? new()
            };
        });
    }
}
