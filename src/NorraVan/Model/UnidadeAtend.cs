/*
 * Models a service unit as a SQLite row with an address and up to three phones, and also maps the
 * twelve unit names to their numeric codes. The constructor fills two parallel arrays of names and
 * codes in matching order, which getListaUnidades and getCodUnidade read. setEndereco and
 * setTelefone split single text lines into the separate fields, and LogradouroCompl and CepCidade
 * join them back for display. The sample builders also work on the object itself: getUnidadeTeste
 * changes the instance it is called on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace NorraVan.Model
{
    public class UnidadeAtend
    {
        //Quantidade de Unidades da Daldaren
        public const int TOTAL_UNIDADES = 12;

        private int[] codigoUnidades;
        private string[] unidades;

        //Código das Unidades de Atendimento
        public const int COD_UNID_HOSP_MIGUEL_SOEIRO = 1;
        public const int COD_UNID_ZONA_NORTE = 2;
        public const int COD_UNID_DALDAREN_JALTERIA = 3;
        public const int COD_UNID_OPERACIONAL = 4;
        public const int COD_UNID_COMERCIAL = 5;
        public const int COD_UNID_INTERCAMBIO = 6;
        public const int COD_UNID_ESPACO_VIVER_BEM = 7;
        public const int COD_UNID_FARMACIA = 8;
        public const int COD_UNID_BOITUVA = 9;
        public const int COD_UNID_PIEDADE = 10;
        public const int COD_UNID_PORTO_FELIZ = 11;
        public const int COD_UNID_RIACHUELO = 12;

        //Nome das Unidades de Atendimento
        public const String UNID_HOSP_MIGUEL_SOEIRO = "HOSPITAL DR. RENATO AMARAL";
        public const String UNID_ZONA_NORTE = "UNIDADE ZONA NORTE";
        public const String UNID_DALDAREN_JALTERIA = "DALDAREN JALTERIA (SEDE CENTRAL)";
        public const String UNID_OPERACIONAL = "UNIDADE OPERACIONAL";
        public const String UNID_COMERCIAL = "UNIDADE COMERCIAL";
        public const String UNID_INTERCAMBIO = "UNIDADE INTERCÂMBIO";
        public const String UNID_ESPACO_VIVER_BEM = "ESPAÇO VIVER BEM";
        public const String UNID_FARMACIA = "FARMÁCIA DALDAREN JALTERIA";
        public const String UNID_BOITUVA = "BOITUVA";
        public const String UNID_PIEDADE = "PIEDADE";
        public const String UNID_PORTO_FELIZ = "PORTO FELIZ";
        public const String UNID_RIACHUELO = "UNIDADE RIACHUELO (RH e OUVIDORIA)";

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public String CodUnidade { get; set; }

        public String Nome { get; set; }
        public String Logradouro { get; set; }
        public String Complemento { get; set; }
        public String Bairro { get; set; }
        public String Cep { get; set; }
        public String Cidade { get; set; }

        public String Telefone1 { get; set; }
        public String Telefone2 { get; set; }
        public String Telefone3 { get; set; }

        public UnidadeAtend()
        {
            // Both arrays are built here in matching order with twelve entries each, the same
            // count as TOTAL_UNIDADES. A new unit must go in at the same position in both, or
            // getCodUnidade pairs names with the wrong codes.
            this.codigoUnidades = new int[] { COD_UNID_HOSP_MIGUEL_SOEIRO, COD_UNID_ZONA_NORTE ,COD_UNID_DALDAREN_JALTERIA,
                                                   COD_UNID_OPERACIONAL, COD_UNID_COMERCIAL, COD_UNID_INTERCAMBIO,
                                                   COD_UNID_ESPACO_VIVER_BEM, COD_UNID_FARMACIA, COD_UNID_BOITUVA,
                                                   COD_UNID_PIEDADE, COD_UNID_PORTO_FELIZ,COD_UNID_RIACHUELO};
            this.unidades = new String[] {UNID_HOSP_MIGUEL_SOEIRO, UNID_ZONA_NORTE ,UNID_DALDAREN_JALTERIA, UNID_OPERACIONAL,
                                              UNID_COMERCIAL, UNID_INTERCAMBIO,UNID_ESPACO_VIVER_BEM, UNID_FARMACIA, UNID_BOITUVA,
                                              UNID_PIEDADE, UNID_PORTO_FELIZ,UNID_RIACHUELO};

            // CodUnidade starts at "0", the same value getCodUnidade returns when no name matches.
            this.CodUnidade = "0";
            this.Nome = "";
            this.Logradouro = "";
            this.Complemento = "";
            this.Bairro = "";
            this.Cep = "";
            this.Cidade = "";
            this.Telefone1 = "";
            this.Telefone2 = "";
            this.Telefone3 = "";
        }

        //Get para propriedade somente leitura que contém Logradouro e o Complemento concatenados
        public String LogradouroCompl
        {
            get
            {
                // A null or empty complement is left out, so no trailing " - " appears: "Rua A, 1"
                // with "Bloco 2" gives "Rua A, 1 - Bloco 2".
                if (String.IsNullOrEmpty(this.Complemento))
                    return this.Logradouro;
                else
                    return this.Logradouro + " - " + this.Complemento;
            }
        }

        //Get para propriedade somente leitura que contém CEP e Cidade concatenados
        public String CepCidade
        {
            get
            {
                if (String.IsNullOrEmpty(this.Cep))
                    return this.Cidade;
                else
                    return this.Cep + " - " + this.Cidade;
            }
        }

        public const string prop_Logradouro = "Logradouro";
        public const string prop_LogradouroCompl = "LogradouroCompl";
        public const string prop_Bairro = "Bairro";
        public const string prop_Cidade = "Cidade";
        public const string prop_CepCidade = "CepCidade";
        public const string prop_Telefone1 = "Telefone1";

        public void setEndereco(string endereco)
        {
            // Both separators include their spaces. Empty pieces are dropped, so doubled
            // separators do not shift the parts.
            String[] delim = { " - ", " CEP " };

            String[] valores = endereco.Split(delim, StringSplitOptions.RemoveEmptyEntries); ;

            // All fields are cleared first, so values from an earlier address do not survive when
            // the new one has fewer parts.
            Logradouro = "";
            Complemento = "";
            Bairro = "";
            Cep = "";
            Cidade = "";

            int ind = 0;
            // tam is the part count when there is no complement. Example: "R A, 1 - Centro CEP
            // 18000-000 - Jalteria" has 4 parts and tam 4, so there is no complement.
            int tam = 3; //Tam padrão sem o CEP
            // " CEP " with the spaces the splitter needs, so "CEP" inside a word does not count.
            if (endereco.Contains(" CEP ")){ tam = 4; }; //Se tiver CEP o tamanho passa a ser 4

            int indComp1 = 1;
            // indComp2 is one past the last complement part, because any parts beyond the expected
            // count tam are complement. With 6 parts and a CEP, tam is 4, so indComp2 is 3 and
            // parts 1 and 2 form the complement.
            int indComp2 = indComp1 + (valores.Length - tam);

            if (valores.Length > ind){
                Logradouro = valores[ind++];
                }

            // Extra parts are joined back with " - ": "Rua A - Bloco B - Sala 2 - Centro CEP
            // 18000-000 - Cidade" gives the complement "Bloco B - Sala 2". With fewer parts than
            // expected, fields fill in order until the parts run out: "Rua A - Centro" sets only
            // Logradouro and Bairro.
            if (valores.Length > tam){
                for (int i = indComp1; i < indComp2; i++){
                    if (i == indComp1) { 
                        Complemento = valores[ind++]; 
                        }
                    else{
                        Complemento = Complemento + " - " + valores[ind++];
                        }
                    }
                }

            if (valores.Length > ind){
                Bairro = valores[ind++];
                }

            // Without " CEP " in the text, the part after Bairro is taken as the city instead.
            if (endereco.Contains(" CEP ") && valores.Length > ind ){ 
                Cep = valores[ind++];
                }

            if (valores.Length > ind){
                    Cidade = valores[ind++];
                }
        }

        /// <summary>
        /// Fills up to three phones, in order, from text split on " / ". With fewer parts the rest
        /// stay blank, and any part past the third is ignored, so "A / B / C / D" drops D.
        /// </summary>
        public void setTelefone(string telefones)
        {
            String[] delim = { " / " };

            String[] valores = telefones.Split(delim, StringSplitOptions.RemoveEmptyEntries); ;

            Telefone1 = "";
            Telefone2 = "";
            Telefone3 = "";


            int ind = 0;

            if (valores .Length > ind){
                Telefone1 = valores[ind++];
                }
            if (valores .Length > ind){
                Telefone2 = valores[ind++];
                }
            if (valores .Length > ind){
                Telefone3 = valores[ind++];
                }
        }

        public List<String> getListaUnidades()
        {
            List<String> lista = new List<String>();

            // Each call builds a new list that starts with an empty entry for no choice;
            // getCodUnidade maps that blank to "0".
            lista.Add("");
            lista.AddRange(this.unidades);
            return lista;
        }


        /// <summary>
        /// Finds the exact, case-sensitive name in unidades and returns the code at the same index
        /// as text, so "PIEDADE" at index 9 gives "10". A name that is not found, including the
        /// blank first entry, gives "0".
        /// </summary>
        public String getCodUnidade(string unidade)
        {
            String codigo = "0";
            for (int i = 0; i < this.unidades.Length; i++)
            {
                if (this.unidades[i].Equals(unidade))
                {
                    codigo = this.codigoUnidades[i].ToString();
                    break;
                }
            }
            return codigo;
        }

        /// <summary>
        /// Sets sample values on this same object and returns it, so the caller's instance itself
        /// changes; Complemento and the other phones keep their prior values.
        /// </summary>
        public UnidadeAtend getUnidadeTeste()
        {
            this.Logradouro = "Rua Exemplo, 100";
            this.Bairro = "Jd. Exemplo";
            this.Cidade = "Jalteria/SP";
            this.Cep = "18000-000";
            this.Telefone1 = "(15) 5555-0101";
            return this;
        }

        /// <summary>
        /// Builds six sample services. After each index branch sets the raw hours, Horario1 gets
        /// the weekday prefix and Horario2 the Saturday prefix, so index 4 ends with "Sábado: --".
        /// Horario3 to Horario7 stay empty from the constructor.
        /// </summary>
        public List<UnidadeAtendServico> getListaServicosTeste()
        {
            List<UnidadeAtendServico> lista = new List<UnidadeAtendServico>();

            for (int i = 0; i < 6; i++)
            {
                UnidadeAtendServico serv = new UnidadeAtendServico();

                if (i == 0){
                    serv.Servico = "Exames laboratoriais e de imagem";
                    serv.Horario1 = "06:00 às 19:00";
                    serv.Horario2 = "06:00 às 12:00";
                    }
                else if (i == 1){
                    serv.Servico = "Internação, Pronto-socorro (Urgências e emergências)";
                    serv.Horario1 = "24h";
                    serv.Horario2 = "24h";
                    }
                else if (i == 2){
                    serv.Servico = "Ultrassonografia, mamografia, raio-x";
                    serv.Horario1 = "07:00 às 22:00";
                    serv.Horario2 = "07:00 às 12:00";
                    }
                else if (i == 3){
                    serv.Servico = "Ecocardiograma,ecocardiografia e tomografia";
                    serv.Horario1 = "07:00 às 19:00";
                    serv.Horario2 = "07:00 às 12:00";
                    }
                else if (i == 4){
                    serv.Servico = "Densitometria";
                    serv.Horario1 = "07:00 às 21:00";
                    serv.Horario2 = "--";
                    }
                else if (i == 5){
                    serv.Servico = "Agendamentos de Imagem pelo telefone: (15) 5555-0100";
                    serv.Horario1 = "07:00 às 19:00";
                    serv.Horario2 = "07:00 às 13:00";
                    }

                serv.Horario1 = "Segunda à Sexta: " + serv.Horario1;
                serv.Horario2 = "Sábado: " + serv.Horario2;

                lista.Add(serv);
                }

            return lista;
        }
    }
}
