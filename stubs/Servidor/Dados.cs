// Part of the replacement of the operator's servers: the made-up data set (dados.json) and the
// in-memory state of what the app posts, readable by the tests.
using System;
using System.Collections.Generic;

namespace Servidor
{
    public class Dados
    {
        public Dictionary<string, string> Autenticacao { get; set; } = new Dictionary<string, string>();
        public string ChaveCripto { get; set; } = "YOUR_DECRYPTION_KEY";
        public long ProximaSolicitacao { get; set; } = 1;
        public long ProximoCliente { get; set; } = 1;
        public Dictionary<string, string> AreasAcao { get; set; } = new Dictionary<string, string>();
        public List<Cartao> Cartoes { get; set; } = new List<Cartao>();
        public List<Plano> Planos { get; set; } = new List<Plano>();
        public List<Prestador> Prestadores { get; set; } = new List<Prestador>();
        public List<Produto> Produtos { get; set; } = new List<Produto>();
        public List<Unidade> Unidades { get; set; } = new List<Unidade>();
        public List<TelefoneUtil> Telefones { get; set; } = new List<TelefoneUtil>();
        public List<Orientacao> Orientacoes { get; set; } = new List<Orientacao>();
        public List<Medico> Radiologistas { get; set; } = new List<Medico>();
        public List<ExameImagem> ExamesImagem { get; set; } = new List<ExameImagem>();
    }

    public class Cartao
    {
        public string Numero, Nome, Nascimento, Cpf, Telefone, Celular, Email, Logradouro, Bairro, Cep;
        public DateTime Validade;
        /// <summary>Holder excluded from the plan: refused everywhere, reported by P1.</summary>
        public bool Excluido;
        public string Unidade => Numero.Substring(0, 4);
        public string Contrato => Numero.Substring(4, 4);
        public string Familia => Numero.Substring(8, 6);
        public string Usuario => Numero.Substring(14, 2);
        public bool Ativo => !Excluido && Validade.Date >= DateTime.Today;
    }

    public class Plano
    {
        public string RegistroAns, Nome, Contratacao, Segmentacao, Abrangencia, Situacao, Sigla;
        public List<string> Contratos = new List<string>();
    }

    public class Prestador
    {
        public string Codigo, Crm, Nome, NoFantasia, Tipo, DtAdmissao, CdConselhoProf, NrCgcCpf, Site, Email,
            AoPublicaEmail, Observacao, Urgencia, Residencia, PosGrad, Notivisa, Qualiss, Acreditado,
            Instituicao, NivelAcred, Especialista, Acreditacao, Rqe, RespTecnico, CrmRespTecnico;
        public List<string> Planos = new List<string>();
        public List<Endereco> Enderecos = new List<Endereco>();
        public List<Especialidade> Especialidades = new List<Especialidade>();
    }

    public class Endereco { public string Logradouro, Complemento, Bairro, Cidade, CodCidade, Cep, Telefone, Fax; }
    public class Especialidade { public string Codigo, Nome, CodAtuacao, CodArea, Area; }

    public class Produto
    {
        public string CdMaterial, Nome, Unidade, PrincipioAtivo, Status;
        public double ValorVista, ValorConvenio;
        public int Saldo;
    }

    public class Unidade
    {
        public string Codigo, Nome, Endereco, Site;
        public List<string> Telefones = new List<string>();
        public List<Servico> Servicos = new List<Servico>();
    }

    public class Servico
    {
        public string Codigo, Nome, Observacoes, Tipo;
        public List<Horario> Horarios = new List<Horario>();
    }

    public class Horario { public string Codigo, Dia, Hora; }
    public class TelefoneUtil { public string Codigo, Servico, Telefone; }

    public class Orientacao
    {
        public string Codigo, Nome, Tipo, NomeTipo, Instrucoes, LocalColeta, Importante, DiaHora,
            Agendamento, Ativo, Autorizacao, Arquivo;
    }

    public class Medico { public string Crm, Nome; }
    public class ExameImagem { public string Codigo, Nome, Orientacao; public List<string> Medicos = new List<string>(); }

    // ---- what the app posted (kept in memory) ----

    public class Solicitacao
    {
        public long CdSolicitacao;
        /// <summary>"completo" (P8) or "simplificado" (P9).</summary>
        public string Fluxo;
        public string TpPaciente, NrCarteirinha, TxPeriodo, TxFlexibilidade, TxObservacao;
        public string AoFinalizada = "N";
        public DateTime DtSolicitacao;
        public List<ExameSolicitado> Exames = new List<ExameSolicitado>();
        public DadosPessoais Cliente;
        public string NoArquivo;
        public byte[] Arquivo;
        /// <summary>P13: the medical-order record (TxLocalPedido as sent).</summary>
        public string TxLocalPedido, PedidoMedico;
    }

    public class ExameSolicitado
    {
        public string CdExame, NmExame;
        /// <summary>CRM of the 1st choice ("NS" = no doctor) and of the optional 2nd choice.</summary>
        public string Medico1, Medico2;
    }

    public class DadosPessoais
    {
        public long CdDados, CdSolicitacao;
        public string NmCliente, DtNascimento, NrCpf, TxLogradouro, TxBairro, NrCep, NrTelefone, NrCelular,
            TxEmail, TxRecebeMsgEletronica, TxRecebeMsgSms, TxHorarioRetorno, CdEstado, CdCidade;
    }

    public class Indicacao
    {
        public long Codigo;
        public string NomeRemetente, EmailRemetente, NomeDestinatario, EmailDestinatario, Comentario, NomeMedico, EnderecoMedico;
        public DateTime Recebida;
    }
}
