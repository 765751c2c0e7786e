// Stand-in for the app's back end: discount coupons and loyalty (purchases and points).
static class Coupons
{
    public static void Map(WebApplication app)
    {
        app.Post("retorna_cupons", form =>
        {
            var customer = form.Customer;
            if (customer == null || customer.Cupons.Count == 0)
            {
                return new { mensagem = "false", retorno = "Você ainda não tem cupons.", total_cupons = "0", cupons = new List<object>() };
            }
            return new
            {
                mensagem = "true",
                retorno = "",
                total_cupons = customer.Cupons.Count.ToString(),
                cupons = customer.Cupons.Select(c => (object)new
                {
                    id = c.Id,
                    data = c.Data,
                    data_expiracao = c.DataExpiracao,
                    id_campanha = c.IdCampanha,
                    status_cupom = Status(c),
                    campanha = Campaign(c)
                }).ToList()
            };
        });

        app.Post("retorna_cupom", form =>
        {
            var coupon = form.Customer?.Cupons.FirstOrDefault(c => c.Id == form["id_cupom"]);
            if (coupon == null)
            {
                return Store.Fail("Cupom não encontrado.");
            }
            return new
            {
                mensagem = "true",
                retorno = Status(coupon),
                link_qr = Store.Data.QrBase + coupon.Codigo,
                cupom = new { data = coupon.Data, data_expiracao = coupon.DataExpiracao, campanha = Campaign(coupon) }
            };
        });

        app.Post("minhas_compras", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return Store.Fail("Cliente não encontrado.");
            }
            return new
            {
                mensagem = customer.Compras.Count > 0 ? "true" : "false",
                usuario = new[]
                {
                    new { foto = customer.Foto, nome = customer.Nome, pontuacao = Points(customer).ToString(), economia = Savings(customer) }
                },
                compras = customer.Compras.Count == 0 ? null : customer.Compras.Select(c => new
                {
                    id = c.Id,
                    nome = c.Nome,
                    data = c.Data,
                    foto = c.Foto,
                    valor = Store.Money(c.Valor),
                    pontuacao = ((int)c.Valor).ToString(),
                    economia = Store.Money(c.Economia)
                })
            };
        });
    }

    public static int Points(Customer customer) => customer.Compras.Sum(c => (int)c.Valor);

    static string Savings(Customer customer) =>
        customer.Compras.Count == 0 ? "0" : customer.Compras.Sum(c => c.Economia).ToString("N2", Store.Brazil);

    static string Status(Coupon coupon) =>
        coupon.Utilizado ? "Utilizado"
        : Store.Date(coupon.DataExpiracao) < DateTime.Today ? "Expirado"
        : "Disponível";

    static object Campaign(Coupon coupon)
    {
        var campaign = Store.Data.Campanhas.First(c => c.Id == coupon.IdCampanha);
        return new
        {
            nome = campaign.Nome,
            tipo = campaign.Tipo,
            valor = campaign.Valor,
            estabelecimento = campaign.Estabelecimento,
            endereco = campaign.Endereco,
            observacao = campaign.Observacao
        };
    }
}
