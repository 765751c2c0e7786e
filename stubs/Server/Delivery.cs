// Stand-in for the app's back end: delivery (CEP, stores, address, delivery details, payment, orders).
using System.Globalization;

static class Delivery
{
    public static void Map(WebApplication app)
    {
        app.Post("busca_cep", form =>
        {
            var address = FindCep(form["cep"]);
            if (address == null)
            {
                return Store.Fail("CEP não encontrado.");
            }
            return new
            {
                mensagem = "true",
                retorno = "",
                cep = address.Cep,
                estado = address.Estado,
                cidade = address.Cidade,
                bairro = address.Bairro,
                endereco = address.Endereco,
                complemento = address.Complemento
            };
        });

        app.Post("retorna_lojas_delivery", form => new
        {
            mensagem = "true",
            lojas = Store.Data.Delivery.Lojas.Select(l => new
            {
                id = l.Id,
                id_erp = l.IdErp,
                nome = l.Nome,
                telefone = l.Telefone,
                email = l.Email,
                site = l.Site,
                endereco = l.Endereco,
                cidade = l.Cidade,
                localizacao = l.Localizacao,
                funcionamento = l.Funcionamento,
                nome_responsavel = l.NomeResponsavel,
                email_responsavel = l.EmailResponsavel,
                telefone_responsavel = l.TelefoneResponsavel,
                delivery = l.Delivery,
                data = l.Data
            })
        });

        app.Post("adiciona_endereco_cliente", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return Store.Fail("Cliente não encontrado.");
            }
            if (customer.Lista.Count == 0)
            {
                return Store.Fail("Seu carrinho está vazio.");
            }
            var shop = FindShop(form["loja_preferencia"]);
            if (shop == null)
            {
                return Store.Fail("Você deve escolher sua Loja desejada.");
            }
            var pickUp = form["retirar_na_loja"] == "1";
            if (!pickUp && (FindCep(form["cep"]) == null || form["numero"] == ""))
            {
                return Store.Fail("Não entregamos neste endereço. Confira o CEP e o número.");
            }
            customer.Endereco = new Address
            {
                Cep = form["cep"],
                Estado = form["estado"],
                Cidade = form["cidade"],
                Bairro = form["bairro"],
                Endereco = form["endereco"],
                Numero = form["numero"],
                Complemento = form["complemento"],
                PontoReferencia = form["ponto_referencia"],
                LojaPreferencia = shop.Id,
                RetirarNaLoja = pickUp ? "1" : "2"
            };
            customer.Pedidos.RemoveAll(o => !o.Confirmado);
            var order = new Order { Id = Store.NewId(), Endereco = customer.Endereco, Frete = pickUp ? 0 : shop.Frete };
            customer.Pedidos.Add(order);
            return new
            {
                mensagem = "true",
                retorno = "Endereço salvo.",
                preco = Store.Money(order.Frete),
                id_pedido_temporiario = order.Id
            };
        });

        app.Post("retorna_endereco_cliente", form =>
        {
            var address = form.Customer?.Endereco;
            if (address == null)
            {
                return Store.Fail("Nenhum endereço cadastrado.");
            }
            return new
            {
                mensagem = "true",
                cep = address.Cep,
                estado = address.Estado,
                cidade = address.Cidade,
                bairro = address.Bairro,
                endereco = address.Endereco,
                numero = address.Numero,
                complemento = address.Complemento,
                ponto_referencia = address.PontoReferencia,
                nome_loja_preferencia = FindShop(address.LojaPreferencia)?.Nome,
                loja_preferencia = address.LojaPreferencia
            };
        });

        app.Post("retorna_informacoes_importantes", form => new
        {
            mensagem = "true",
            texto_importante = Store.Data.Delivery.TextoImportante,
            substituicao_produtos = Store.Data.Delivery.Substituicoes.Select(s => new { valor = s.Valor, texto = s.Texto }),
            data_entrega = Dates().Select(d => new { valor = d.ToString("yyyy-MM-dd"), texto = d.ToString("dd/MM/yyyy") })
        });

        app.Post("retorna_horario_entrega", form =>
        {
            if (PendingOrder(form) == null)
            {
                return Store.Fail("Pedido não encontrado. Informe o local de entrega novamente.");
            }
            if (DeliveryDate(form["data_entrega"]) == null)
            {
                return Store.Fail("Não entregamos nesta data.");
            }
            return new
            {
                mensagem = "true",
                retorno = "",
                horario = Store.Data.Delivery.Horarios.Select(h => new { valor = h.Valor, texto = h.Texto })
            };
        });

        app.Post("adiciona_informacoes_importantes", form =>
        {
            var order = PendingOrder(form);
            if (order == null)
            {
                return Store.Fail("Pedido não encontrado. Informe o local de entrega novamente.");
            }
            var substitution = Store.Data.Delivery.Substituicoes.FirstOrDefault(s => s.Valor == form["substituicao_produtos"]);
            if (substitution == null)
            {
                return Store.Fail("Você deve escolher a Substituição de produtos.");
            }
            var date = DeliveryDate(form["data_entrega"]);
            if (date == null)
            {
                return Store.Fail("Você deve escolher a Data da entrega.");
            }
            var slot = Store.Data.Delivery.Horarios.FirstOrDefault(h => h.Valor == form["horario_entrega"] || h.Texto == form["horario_entrega"]);
            if (slot == null)
            {
                return Store.Fail("Você deve escolher o Horário da entrega.");
            }
            order.Substituicao = substitution.Texto;
            order.DataEntrega = date.Value.ToString("dd/MM/yyyy");
            order.HorarioEntrega = slot.Texto;
            order.Observacao = form["observacao"];
            return new { mensagem = "true", retorno = "Informações salvas." };
        });

        app.Post("retorna_metodo_pagamento", form =>
        {
            var methods = Methods(form.Customer).Select(m => new { valor = m.Valor, titulo = m.Titulo, descricao = m.Descricao }).ToList();
            return new { mensagem = "true", retorno = "", metodos = methods };
        });

        app.Post("adiciona_cartao_credito", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return Store.Fail("Cliente não encontrado.");
            }
            var number = Store.Digits(form["numero"]);
            var cvc = Store.Digits(form["cvc"]);
            var valid = DateTime.TryParseExact(form["validade"], new[] { "MM/yy", "MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var expiry);
            if (form["nome"] == "" || Store.Digits(form["cpf"]).Length != 11)
            {
                return Store.Fail("Informe o nome e o CPF do titular.");
            }
            if (number.Length < 13 || number.Length > 19 || cvc.Length < 3 || cvc.Length > 4)
            {
                return Store.Fail("Número do cartão ou CVC inválido.");
            }
            if (!valid || expiry.AddMonths(1) <= DateTime.Today)
            {
                return Store.Fail("Validade do cartão inválida.");
            }
            customer.Cartoes.Add(new Card { Id = Store.NewId(), Nome = form["nome"], Final = number[^4..], Validade = form["validade"] });
            return new { mensagem = "true", retorno = "Cartão adicionado." };
        });

        app.Post("seleciona_metodo_pagamento", form =>
        {
            var customer = form.Customer;
            var order = PendingOrder(form);
            if (order == null)
            {
                return Store.Fail("Pedido não encontrado. Informe o local de entrega novamente.");
            }
            if (order.DataEntrega == null)
            {
                return Store.Fail("Informe a data de entrega antes do pagamento.");
            }
            var method = Methods(customer).FirstOrDefault(m => m.Valor == form["metodo_pagamento"]);
            if (method == null)
            {
                return Store.Fail("Você deve inserir o Método de pagamento.");
            }
            if (customer.Lista.Count == 0)
            {
                return Store.Fail("Seu carrinho está vazio.");
            }
            order.Itens = customer.Lista.Select(i => (item: i, product: Store.Product(i.Codigo))).Select(x => new OrderItem
            {
                Id = x.product.Id,
                Nome = x.product.Nome,
                Unidade = x.product.Unidade,
                Quantidade = x.item.Quantidade,
                Preco = x.product.PorPreco,
                Foto = x.product.Foto
            }).ToList();
            order.MetodoPagamento = method.Titulo;
            order.Data = DateTime.Now;
            order.Confirmado = true;
            customer.Lista.Clear();
            return new { mensagem = "true", retorno = "Pedido " + order.Id + " realizado com sucesso!", id_pedido = order.Id };
        });

        app.Post("retorna_pedidos", form =>
        {
            var orders = form.Customer?.Pedidos.Where(o => o.Confirmado).OrderByDescending(o => o.Data).ToList() ?? new List<Order>();
            if (orders.Count == 0)
            {
                return new { mensagem = "false", retorno = "Você ainda não fez pedidos.", pedidos = new List<object>() };
            }
            return new
            {
                mensagem = "true",
                retorno = "",
                pedidos = orders.Select(o => (object)new { id = o.Id, preco_total = Store.Money(o.Total), data = o.Data.ToString("dd/MM/yyyy HH:mm"), foto = o.Itens[0].Foto }).ToList()
            };
        });

        app.Post("retorna_acompanhamento_pedido", form =>
        {
            var order = ConfirmedOrder(form);
            if (order == null)
            {
                return Store.Fail("Pedido não encontrado.");
            }
            var shop = FindShop(order.Endereco.LojaPreferencia);
            var pickUp = order.Endereco.RetirarNaLoja == "1";
            return new
            {
                mensagem = "true",
                retorno = "",
                nome_loja_preferencia = shop.Nome,
                endereco_loja_preferencia = shop.Endereco + ", " + shop.Cidade,
                informacoes = new[]
                {
                    new { titulo = "Pedido realizado", mensagem = order.Data.ToString("dd/MM/yyyy HH:mm") + " - " + Store.Money(order.Total), icone = "pedido_realizado.png" },
                    new { titulo = "Pagamento", mensagem = order.MetodoPagamento, icone = "pedido_pagamento.png" },
                    new { titulo = pickUp ? "Retirada na loja" : "Entrega agendada", mensagem = order.DataEntrega + " " + order.HorarioEntrega, icone = "pedido_entrega.png" }
                }
            };
        });

        app.Post("retorna_informacoes_pedido", form =>
        {
            var order = ConfirmedOrder(form);
            if (order == null)
            {
                return Store.Fail("Pedido não encontrado.");
            }
            var address = order.Endereco;
            var pickUp = address.RetirarNaLoja == "1";
            return new
            {
                mensagem = "true",
                retorno = "",
                tipo_entrega = pickUp ? "Retirar na loja" : "Entrega em casa",
                endereco_entrega = pickUp
                    ? FindShop(address.LojaPreferencia).Endereco
                    : address.Endereco + ", " + address.Numero + " " + address.Complemento + " - " + address.Bairro + ", " + address.Cidade + " - " + address.Estado,
                data_pedido = order.Data.ToString("dd/MM/yyyy HH:mm"),
                data_agendamento = order.DataEntrega + " " + order.HorarioEntrega,
                forma_pagamento = order.MetodoPagamento,
                substituicao_produtos = order.Substituicao,
                retirar_na_loja = address.RetirarNaLoja,
                observacao = order.Observacao,
                preco_total = Store.Money(order.Total),
                valor_frete = Store.Money(order.Frete),
                produtos = order.Itens.Select(i => new
                {
                    id = i.Id,
                    nome = i.Nome,
                    unidade = i.Unidade.ToLowerInvariant(),
                    quantidade = Math.Round(i.Quantidade * 1000).ToString(CultureInfo.InvariantCulture),
                    preco = Store.Money(i.Preco * (decimal)i.Quantidade)
                })
            };
        });
    }

    public static CepAddress FindCep(string cep)
    {
        var digits = Store.Digits(cep ?? "");
        return digits == "" ? null : Store.Data.Delivery.Ceps.FirstOrDefault(c => Store.Digits(c.Cep) == digits);
    }

    static Shop FindShop(string id) => Store.Data.Delivery.Lojas.FirstOrDefault(l => l.Id == id || l.IdErp == id);

    static IEnumerable<DateTime> Dates() => Store.Data.Delivery.DiasEntrega.Select(d => DateTime.Today.AddDays(d));

    static DateTime? DeliveryDate(string text) =>
        Dates().Cast<DateTime?>().FirstOrDefault(d => d.Value.ToString("yyyy-MM-dd") == text || d.Value.ToString("dd/MM/yyyy") == text);

    static Order PendingOrder(Form form) =>
        form.Customer?.Pedidos.FirstOrDefault(o => !o.Confirmado && o.Id == form["id_pedido_temporario"]);

    static Order ConfirmedOrder(Form form) =>
        form.Customer?.Pedidos.FirstOrDefault(o => o.Confirmado && o.Id == form["id_pedido"]);

    static IEnumerable<Option> Methods(Customer customer) =>
        Store.Data.Delivery.Metodos.Concat((customer?.Cartoes ?? new List<Card>()).Select(c => new Option
        {
            Valor = "cartao_" + c.Id,
            Titulo = "Cartão final " + c.Final,
            Descricao = c.Nome + " - validade " + c.Validade
        }));
}
