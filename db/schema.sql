-- MonitoracaoSAT: the tables and columns that the program's SQL uses.
-- The program writes dates in pt-BR ('13/12/2026 00:00:00').
ALTER DATABASE monitoracao SET DateStyle = 'ISO, DMY';

CREATE TABLE diversos (
    record_id serial PRIMARY KEY,
    nome varchar(100),
    cgc_cic varchar(14)
);

CREATE TABLE diversos_enderecos (
    empresa_id integer,
    tipo_endereco integer,
    estado varchar(2)
);

CREATE TABLE empresa_parametro (
    record_id serial PRIMARY KEY,
    empresa_id integer,
    item integer,
    campo_valor numeric,
    campo_string text,
    status boolean,
    campo_byte bytea
);

CREATE TABLE empresa_clientes (
    empresa_id integer,
    cliente_id integer,
    tipo_cadastro integer
);

CREATE TABLE atividade_economica (
    record_id serial PRIMARY KEY,
    empresa_id integer,
    pedido integer,
    nota integer,
    data_emissao date,
    cliente_id integer,
    situacao smallint,
    total numeric(15,2),
    mensagem text,
    xml text,
    xml_cancelado text
);

CREATE TABLE mensagens (
    numero integer,
    tipo text,
    descricao text,
    empresa_id integer
);

CREATE TABLE caixa_movimento (
    record_id serial PRIMARY KEY,
    empresa_id integer,
    uso integer,
    pedido integer,
    tipo integer,
    caixa_id integer,
    titulo integer,
    nrocomum integer,
    parcela integer,
    valor numeric(15,2),
    modelo_nota integer,
    cupom integer
);

CREATE TABLE pedido (
    empresa_id integer,
    uso integer,
    pedido integer,
    venda_dia smallint,
    atualizou_estoque boolean,
    n_os integer,
    situacao boolean,
    caixa boolean,
    emissao date,
    entrega date,
    lancamento date,
    hora time
);

CREATE TABLE pedido_item (
    empresa_id integer,
    uso integer,
    pedido integer,
    codigo varchar(20),
    quantidade numeric(15,4),
    atualizou_estoque boolean,
    status boolean
);

CREATE TABLE estoque (
    empresa_id integer,
    codigo varchar(20),
    quantidade numeric(15,4)
);

CREATE TABLE titulos (
    record_id serial PRIMARY KEY,
    empresa_id integer,
    titulo integer,
    nrocomum integer,
    valor numeric(15,2),
    saldo numeric(15,2),
    situacao boolean
);

CREATE TABLE corrente (
    empresa_id integer,
    nrocomum integer,
    pedido integer,
    tipo integer,
    contra boolean,
    status boolean
);

CREATE TABLE ordem_servico (
    empresa_id integer,
    n_os integer,
    situacao smallint
);
