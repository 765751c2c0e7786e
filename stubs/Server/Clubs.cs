// Stand-in for the app's back end: shopping clubs (list, details, join, leave, club offers).
static class Clubs
{
    public static void Map(WebApplication app)
    {
        app.Post("clubes", form =>
        {
            var customer = form.Customer;
            return new
            {
                mensagem = "true",
                clubes = Store.Data.Clubes.Select(c => new
                {
                    id = c.Id,
                    nome = c.Nome,
                    data = c.Data,
                    descricao = c.Descricao,
                    foto = c.Foto,
                    participando = Member(customer, c) ? "1" : "0"
                })
            };
        });

        app.Post("informacoes_clube", form =>
        {
            var club = Find(form);
            return club == null ? Store.Fail("Clube não encontrado.") : Details(form.Customer, club, "true", "");
        });

        app.Post("participar_do_clube", form =>
        {
            var customer = form.Customer;
            var club = Find(form);
            if (customer == null || club == null)
            {
                return Store.Fail(customer == null ? "Faça seu cadastro para participar." : "Clube não encontrado.");
            }
            if (Member(customer, club))
            {
                return Details(customer, club, "false", "Você já participa deste clube.");
            }
            customer.Clubes.Add(club.Id);
            return Details(customer, club, "true", "Agora você participa do " + club.Nome + ".");
        });

        app.Post("remover_do_clube", form =>
        {
            var customer = form.Customer;
            var club = Find(form);
            if (customer == null || club == null || !customer.Clubes.Remove(club.Id))
            {
                return Store.Fail("Você não participa deste clube.");
            }
            return new { mensagem = "true", retorno = "Você saiu do " + club.Nome + "." };
        });

        app.Post("retorna_produtos_clube", form =>
        {
            var customer = form.Customer;
            var club = Find(form);
            if (club == null)
            {
                return Store.Fail("Clube não encontrado.");
            }
            if (!Member(customer, club))
            {
                return Store.Fail("Participe do clube para ver as ofertas.");
            }
            var products = Store.Search(club.Produtos.Select(p => Store.Product(p.Codigo)), form["pesquisa"]).ToList();
            return Store.ProductPage(products, customer, club.Banner, "Nenhum produto encontrado no clube.",
                p => club.Produtos.First(c => c.Codigo == p.Codigo).PrecoClube);
        });
    }

    static Club Find(Form form) => Store.Data.Clubes.FirstOrDefault(c => c.Id == form["idClube"]);

    static bool Member(Customer customer, Club club) => customer != null && customer.Clubes.Contains(club.Id);

    static object Details(Customer customer, Club club, string mensagem, string retorno) => new
    {
        mensagem,
        retorno,
        nome = club.Nome,
        foto = club.Foto,
        descricao = club.Descricao,
        participando = Member(customer, club) ? 1 : 0,
        relacionados = Store.Data.Clubes.Where(c => c != club)
            .Select(c => new { id = c.Id, nome = c.Nome, foto = c.Foto, participando = Member(customer, c) ? 1 : 0 })
    };
}
