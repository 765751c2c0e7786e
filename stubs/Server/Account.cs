// Stand-in for the app's back end: customer account (cadastro, login, profile, photo, account removal, notifications).
static class Account
{
    public static void Map(WebApplication app)
    {
        app.Post("cadastro", form =>
        {
            var cpf = Store.Digits(form["cpf"]);
            var email = form["email"];
            if (form["name"] == "" || cpf.Length != 11 || email == "")
            {
                return new { mensagem = "false", codigo = "1", retorno = "Informe nome, CPF e e-mail." };
            }
            if (Store.Data.Clientes.Any(c => c.Cpf == cpf))
            {
                return new { mensagem = "false", codigo = "2", retorno = "Este CPF já está cadastrado." };
            }
            if (Store.Data.Clientes.Any(c => string.Equals(c.Email, email, StringComparison.OrdinalIgnoreCase)))
            {
                return new { mensagem = "false", codigo = "3", retorno = "Este e-mail já está cadastrado." };
            }
            var customer = new Customer
            {
                IdCript = Guid.NewGuid().ToString("N"),
                Nome = form["name"],
                Cpf = cpf,
                Email = email,
                Celular = form["telephone"],
                DataNasc = form["dataBirth"],
                Genero = form["gender"],
                DataCadastro = DateTime.Now.ToString("dd/MM/yyyy")
            };
            SetCep(customer, form["cep"]);
            Store.Data.Clientes.Add(customer);
            return new
            {
                mensagem = "true",
                codigo = "0",
                retorno = "Cadastro efetuado com sucesso!",
                id_cript = customer.IdCript,
                nome = customer.Nome,
                email = customer.Email,
                cpf = customer.Cpf,
                celular = customer.Celular,
                data_nasc = customer.DataNasc,
                genero = customer.Genero
            };
        });

        app.Post("login", form =>
        {
            var cpf = Store.Digits(form["cpf"]);
            var customer = Store.Data.Clientes.FirstOrDefault(c =>
                string.Equals(c.Email, form["email"], StringComparison.OrdinalIgnoreCase) && c.Cpf == cpf);
            if (customer == null)
            {
                return Store.Fail("Não encontramos um cadastro com este e-mail e CPF.");
            }
            return new
            {
                mensagem = "true",
                retorno = "Login realizado com sucesso!",
                id_cript = customer.IdCript,
                nome = customer.Nome,
                email = customer.Email,
                data_nasc = customer.DataNasc
            };
        });

        app.Post("meu_perfil", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return new { mensagem = "false", codigo = "1", retorno = "Cliente não encontrado." };
            }
            return new
            {
                mensagem = "true",
                codigo = "0",
                retorno = "",
                nome = customer.Nome,
                celular = customer.Celular,
                email = customer.Email,
                data_nasc = customer.DataNasc,
                genero = customer.Genero,
                cep = customer.Cep,
                estado = customer.Estado,
                cidade = customer.Cidade,
                bairro = customer.Bairro,
                data_cadastro = customer.DataCadastro,
                pontuacao = Coupons.Points(customer).ToString(),
                foto = customer.Foto
            };
        });

        app.Post("editar_perfil", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return Store.Fail("Cliente não encontrado.");
            }
            var email = form["email"];
            if (form["nome"] == "" || email == "")
            {
                return Store.Fail("Informe nome e e-mail.");
            }
            if (Store.Data.Clientes.Any(c => c != customer && string.Equals(c.Email, email, StringComparison.OrdinalIgnoreCase)))
            {
                return Store.Fail("Este e-mail já está cadastrado.");
            }
            customer.Nome = form["nome"];
            customer.Celular = form["celular"];
            customer.Email = email;
            customer.DataNasc = form["ano_nasc"];
            customer.Genero = form["genero"];
            SetCep(customer, form["cep"]);
            if (form["estado"] != "") customer.Estado = form["estado"];
            if (form["cidade"] != "") customer.Cidade = form["cidade"];
            if (form["bairro"] != "") customer.Bairro = form["bairro"];
            return new { mensagem = "true", retorno = "Atualizado com Sucesso!" };
        });

        app.Post("upload_foto", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return Store.Fail("Cliente não encontrado.");
            }
            byte[] bytes;
            var file = form.File("data");
            if (file != null)
            {
                using var stream = new MemoryStream();
                file.CopyTo(stream);
                bytes = stream.ToArray();
            }
            else
            {
                try { bytes = Convert.FromBase64String(form["data"]); }
                catch (FormatException) { bytes = Array.Empty<byte>(); }
            }
            if (bytes.Length == 0)
            {
                return Store.Fail("Envie uma foto.");
            }
            customer.FotoBytes = bytes;
            customer.Foto = form.BaseUrl + "/webservices/foto/" + customer.IdCript + "?v=" + Store.NewId();
            return new { mensagem = "true", retorno = "Foto atualizada.", foto = customer.Foto };
        });

        app.MapGet("/webservices/foto/{idCript}", (string idCript) =>
        {
            lock (Store.Gate)
            {
                var bytes = Store.Data.Clientes.FirstOrDefault(c => c.IdCript == idCript)?.FotoBytes;
                return bytes == null
                    ? Results.NotFound()
                    : Results.Bytes(bytes, bytes.Length > 0 && bytes[0] == 0x89 ? "image/png" : "image/jpeg");
            }
        });

        app.Post("excluir_conta", form =>
        {
            var customer = form.Customer;
            if (customer == null)
            {
                return Store.Fail("Cliente não encontrado.");
            }
            Store.Data.Clientes.Remove(customer);
            return new { mensagem = "true", retorno = "Conta excluída." };
        });

        app.Post("notificacoes", form =>
        {
            var customer = form.Customer;
            var list = Store.Data.Notificacoes
                .Where(n => string.IsNullOrEmpty(n.IdCliente) || n.IdCliente == customer?.IdCript)
                .Select(n => new { id = n.Id, id_cliente = n.IdCliente, titulo = n.Titulo, mensagem = n.Mensagem, data = n.Data, foto = n.Foto })
                .ToList();
            return new { mensagem = list.Count > 0 ? "true" : "false", retorno = list.Count > 0 ? "" : "Nenhuma notificação recebida!", notificacoes = list, count = list.Count };
        });
    }

    static void SetCep(Customer customer, string cep)
    {
        customer.Cep = cep;
        var address = Delivery.FindCep(cep);
        if (address != null)
        {
            customer.Estado = address.Estado;
            customer.Cidade = address.Cidade;
            customer.Bairro = address.Bairro;
        }
    }
}
