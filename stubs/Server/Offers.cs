// Stand-in for the app's back end: offers, flyers (encartes), product search and likes.
static class Offers
{
    public static void Map(WebApplication app)
    {
        app.Post("retorna_todas_ofertas", form =>
        {
            var products = Store.Search(Store.Data.Ofertas.Todas.Select(Store.Product), form["pesquisa"]).ToList();
            return Store.ProductPage(products, form.Customer, Store.Data.Ofertas.Banner, "Nenhuma oferta encontrada.");
        });

        app.Post("pesquisar_produtos", form =>
        {
            if (form["pesquisa"] == "")
            {
                return new { mensagem = "false", retorno = "Digite o que você procura.", produtos = new List<object>(), count = 0 };
            }
            var products = Store.Search(Store.Data.Produtos, form["pesquisa"]).ToList();
            return Store.ProductPage(products, form.Customer, Store.Data.Ofertas.Banner, "SEM RESULTADOS");
        });

        app.Post("retorna_ofertas_para_voce", form =>
        {
            var customer = form.Customer;
            var row = new Dictionary<string, object>();
            Store.AddProductFields(row, Store.Product(Store.Data.Ofertas.Destaque), customer, "");
            OfferButton(row, "");
            var products = Store.Data.Ofertas.ParaVoce.Select(Store.Product).ToList();
            var rows = Store.Rows(products, customer);
            foreach (var pair in rows)
            {
                OfferButton(pair, "1");
                if (pair.ContainsKey("id2")) OfferButton(pair, "2");
            }
            return new { mensagem = "true", destaque = row, produtos = rows, count = products.Count };
        });

        app.Post("retorna_ofertas_especiais", form =>
        {
            var customer = form.Customer;
            var today = DateTime.Today;
            var offers = Store.Data.Ofertas.DoDia
                .Where(o => Store.Date(o.DataInicio) <= today && today <= Store.Date(o.DataTermino))
                .Select(o => (offer: o, product: Store.Product(o.Codigo)))
                .Select(x => new
                {
                    id = x.product.Id,
                    codigo = x.product.Codigo,
                    nome = x.product.Nome,
                    preco_normal = Store.Money(x.product.DePreco),
                    preco = Store.Money(x.product.PorPreco),
                    count = x.offer.Estoque.ToString(),
                    observacao = x.product.Observacao,
                    data_inicio = x.offer.DataInicio,
                    data_termino = x.offer.DataTermino,
                    foto = x.product.Foto,
                    like = Store.Like(customer, x.product),
                    compartilhar = Store.Share(x.product, x.product.PorPreco)
                })
                .ToList();
            return offers.Count == 0
                ? new { mensagem = "false", codigo = "1", retorno = "Nenhuma oferta do dia hoje.", banner = Store.Data.Ofertas.BannerDoDia, produtos = offers }
                : new { mensagem = "true", codigo = "0", retorno = "", banner = Store.Data.Ofertas.BannerDoDia, produtos = offers };
        });

        app.Post("like", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return Store.Fail("Faça seu cadastro para curtir ofertas.");
            }
            var product = Store.Data.Produtos.FirstOrDefault(p => p.Id == form["id_tipo"]);
            if (product == null)
            {
                return Store.Fail("Produto não encontrado.");
            }
            var key = form["tipo"] + "|" + product.Id;
            if (customer.Likes.Remove(key))
            {
                return new { mensagem = "true", retorno = "Curtida removida.", like = "0" };
            }
            customer.Likes.Add(key);
            return new { mensagem = "true", retorno = "Você curtiu " + product.Nome + ".", like = "1" };
        });

        app.Post("retorna_encartes", form =>
        {
            var flyers = Store.Data.Encartes.Select(e => new { id = e.Id, nome = e.Nome, descricao = e.Descricao, foto = e.Foto }).ToList();
            return flyers.Count == 0
                ? Store.Fail("Não encontramos nenhum encarte.")
                : new { mensagem = "true", encartes = flyers };
        });

        app.Post("retorna_categorias_encarte", form =>
        {
            var flyer = Store.Data.Encartes.FirstOrDefault(e => e.Id == form["idEnc"]);
            if (flyer == null)
            {
                return new { mensagem = "false", codigo = "1", retorno = "Encarte não encontrado." };
            }
            return new
            {
                mensagem = "true",
                codigo = "0",
                categorias = flyer.Categorias.Select(c => new { id = c.Id, codigo_erp = c.CodigoErp, nome = c.Nome, descricao = c.Descricao })
            };
        });

        app.Post("retorna_produtos_encarte", form =>
        {
            var flyer = Store.Data.Encartes.FirstOrDefault(e => e.Id == form["id_encarte"]);
            if (flyer == null)
            {
                return Store.Fail("Encarte não encontrado.");
            }
            var categoria = form["categoria"];
            var products = flyer.Categorias
                .Where(c => categoria == "" || c.CodigoErp == categoria || c.Id == categoria)
                .SelectMany(c => c.Produtos)
                .Distinct()
                .Select(Store.Product);
            var found = Store.Search(products, form["pesquisa"]).ToList();
            return found.Count == 0
                ? new { mensagem = "true", retorno = "Nenhum produto encontrado neste encarte.", produtos = new List<object>(), banner = flyer.Banner, count = 0 }
                : Store.ProductPage(found, form.Customer, flyer.Banner, "");
        });
    }

    // An offer for the customer is activated by adding it to the list: until then its button is "1"
    // (activate), afterwards "2" (add again).
    static void OfferButton(Dictionary<string, object> row, string suffix)
    {
        var inList = (string)row["carrinho" + suffix] == "true";
        row["status" + suffix] = inList ? "1" : "0";
        row["tipo_botao" + suffix] = inList ? "2" : "1";
    }
}
