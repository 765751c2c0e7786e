// Stand-in for the app's back end: each customer's shopping list (the delivery cart).
using System.Text.Json;

static class Lists
{
    const string Unchecked = "checkboxvazioverde.svg";

    public static void Map(WebApplication app)
    {
        app.Post("adiciona_lista_de_compras", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return Store.Fail("Faça seu cadastro para usar o carrinho.");
            }
            var product = Store.Product(form["codigo"]);
            if (product == null)
            {
                return Store.Fail("Produto não encontrado.");
            }
            var quantity = Store.Number(form["quantidade"]);
            if (!(quantity > 0))
            {
                return Store.Fail("Quantidade inválida.");
            }
            Item(customer, product).Quantidade += quantity;
            return new { mensagem = "true", retorno = "Adicionado no carrinho" };
        });

        app.Post("atualiza_lista_de_compras", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return Store.Fail("Faça seu cadastro para usar o carrinho.");
            }
            if (form["listaShop"] != "")
            {
                return Merge(customer, form["listaShop"]);
            }
            var item = customer.Lista.FirstOrDefault(i => i.Id == form["id"]) ?? customer.Lista.FirstOrDefault(i => i.Codigo == form["id"]);
            if (item == null)
            {
                return Store.Fail("Produto não está no carrinho.");
            }
            var quantity = Store.Number(form["quantidade"]);
            if (quantity == 0)
            {
                customer.Lista.Remove(item);
                return new { mensagem = "true", retorno = "Produto removido" };
            }
            if (!(quantity > 0))
            {
                return Store.Fail("Quantidade inválida.");
            }
            item.Quantidade = quantity;
            return new { mensagem = "true", retorno = "Quantidade atualizada" };
        });

        app.Post("remove_lista_de_compras", form =>
        {
            var customer = form.Customer;
            var item = customer?.Lista.FirstOrDefault(i => i.Id == form["mi"]);
            if (item == null)
            {
                return Store.Fail("Produto não está no carrinho.");
            }
            customer.Lista.Remove(item);
            return new { mensagem = "true", retorno = "Produto removido" };
        });

        app.Post("limpa_toda_lista_de_compras", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return Store.Fail("Cliente não encontrado.");
            }
            customer.Lista.Clear();
            return new { mensagem = "true", retorno = "Carrinho esvaziado" };
        });

        app.Post("retorna_lista_de_compras", form =>
        {
            var customer = form.Customer;
            if (customer == null || customer.Lista.Count == 0)
            {
                return new { mensagem = "false", retorno = "Seu carrinho está vazio.", produtos_lista = new List<object>(), total_quantidade = 0, total_valor = Store.Money(0) };
            }
            var items = customer.Lista.Select(i => (item: i, product: Store.Product(i.Codigo))).ToList();
            return new
            {
                mensagem = "true",
                retorno = "",
                produtos_lista = items.Select(x => (object)new
                {
                    id = x.item.Id,
                    codigo = x.item.Codigo,
                    nome = x.item.Nome,
                    id_cliente = customer.IdCript,
                    id_usuario = customer.IdCript,
                    quantidade = x.item.Quantidade,
                    unidade = x.product.Unidade.ToLowerInvariant(),
                    preco = Store.Money(x.product.PorPreco),
                    foto = x.product.Foto,
                    selecionado = x.item.ImagemCheck == Unchecked ? "0" : "1",
                    imagem_check = x.item.ImagemCheck
                }).ToList(),
                total_quantidade = items.Count,
                total_valor = Store.Money(items.Sum(x => x.product.PorPreco * (decimal)x.item.Quantidade))
            };
        });
    }

    /// <summary>The product's item in the customer's list, added with no quantity when it is not there.</summary>
    static ListItem Item(Customer customer, Product product)
    {
        var item = customer.Lista.FirstOrDefault(i => i.Codigo == product.Codigo);
        if (item == null)
        {
            item = new ListItem { Id = Store.NewId(), Codigo = product.Codigo, Nome = product.Nome, ImagemCheck = Unchecked };
            customer.Lista.Add(item);
        }
        return item;
    }

    static object Merge(Customer customer, string json)
    {
        List<LocalItem> local;
        try { local = JsonSerializer.Deserialize<List<LocalItem>>(json); }
        catch (JsonException) { return Store.Fail("Lista inválida."); }
        var merged = 0;
        foreach (var entry in local ?? new List<LocalItem>())
        {
            var product = Store.Product(entry.codeNumber ?? "");
            var quantity = Store.Number(entry.quantity ?? "");
            if (product == null || !(quantity > 0))
            {
                continue;
            }
            var item = Item(customer, product);
            item.Quantidade = quantity;
            item.ImagemCheck = string.IsNullOrEmpty(entry.imagem_check) ? Unchecked : entry.imagem_check;
            merged++;
        }
        return new { mensagem = "true", retorno = merged + " produto(s) da sua lista sincronizado(s)" };
    }

    class LocalItem
    {
        public string quantity { get; set; }
        public string codeNumber { get; set; }
        public string imagem_check { get; set; }
    }
}
