-- Sample data for MonitoracaoSAT (test data), loaded after db/schema.sql on a fresh database.
-- Company 1 (the authorized CNPJ) with SAT settings, e-mail account and sales in every status
-- (20 a enviar, 21 enviado, 22 cancelado, 23 com erro); company 2 is registered but its CNPJ is not
-- authorized, so the login refuses it.

INSERT INTO diversos (record_id, nome, cgc_cic) VALUES
(1, 'COMERCIO EXEMPLO LTDA', '11222333000181'),
(2, 'DISTRIBUIDORA MODELO LTDA', '44555666000181'),
(3, 'JOAO DA SILVA', '12345678909'),
(4, 'MARIA SOUZA', '98765432100'),
(5, 'PADARIA BOM PAO', '55666777000181');
ALTER SEQUENCE diversos_record_id_seq RESTART WITH 6;

INSERT INTO diversos_enderecos (empresa_id, tipo_endereco, estado) VALUES
(1, 1, 'SP'), (2, 1, 'RJ'), (3, 1, 'SP'), (4, 1, 'SP'), (5, 1, 'SP');

INSERT INTO empresa_clientes (empresa_id, cliente_id, tipo_cadastro) VALUES
(1, 3, 1), (1, 4, 1), (1, 5, 1);

-- item 1: e-mail accounts (nome;email;smtp;porta;ssl;usuario;senha), item 69: SAT settings (17 fields)
INSERT INTO empresa_parametro (empresa_id, item, campo_valor, campo_string, status) VALUES
(1, 47, 1, '', true),
(1, 1, 0, 'Loja;loja@exemplo.test;127.0.0.1;2525;false;loja@exemplo.test;senha123', true),
(1, 69, 0, '12345678|001|0.07|900001234|0,00|Obrigado pela preferencia|01|2|False|SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT|12|900001234|contador@exemplo.test|Loja|0001|USB|', true),
(2, 47, 1, '', true);

-- SAT models: descricao = MODELO|URL da DLL
INSERT INTO mensagens (numero, tipo, descricao, empresa_id) VALUES
(12, '21', 'EMULADOR SEFAZ-SP|http://servidor.example/SAT/DLL/EMULADOR/SAT.dll.ZIP', 1),
(1, '21', 'BEMATECH RB-1000 FI|http://servidor.example/SAT/DLL/BEMATECH/RB-1000%20FI/BemaSAT32.dll.ZIP', 1),
(3, '21', 'ELGIN SAT LINKER|http://servidor.example/SAT/DLL/ELGIN/SAT%20Linker/dllsat.dll.ZIP', 1);

-- Sales: 101, 102 pending (20), 103 with error (23), 104 and 105 sent (21, CF-e 501 and 502),
-- 106 cancelled (22, CF-e 500, cancelled by CF-e 503)
INSERT INTO atividade_economica (empresa_id, pedido, nota, data_emissao, cliente_id, situacao, total, mensagem, xml, xml_cancelado) VALUES
(1, 101, 9001, CURRENT_DATE, 3, 20, 35.00, '-',
'<CFe><infCFe versaoDadosEnt="0.07"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa></ide><emit><CNPJ>11222333000181</CNPJ><xNome>COMERCIO EXEMPLO LTDA</xNome><xFant>LOJA EXEMPLO</xFant><enderEmit><xLgr>RUA DAS FLORES</xLgr><nro>100</nro><xBairro>CENTRO</xBairro><xMun>SAO PAULO</xMun><CEP>01001000</CEP></enderEmit><IE>111111111111</IE><IM>123456</IM><cRegTribISSQN>3</cRegTribISSQN><indRatISSQN>N</indRatISSQN></emit><dest><CPF>12345678909</CPF><xNome>JOAO DA SILVA</xNome></dest><det nItem="1"><prod><cProd>0001</cProd><xProd>CANETA AZUL</xProd><NCM>96081000</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>2.0000</qCom><vUnCom>10.50</vUnCom><indRegra>A</indRegra></prod><imposto><vItem12741>1.50</vItem12741><ICMS><ICMSSN102><Orig>0</Orig><CSOSN>102</CSOSN></ICMSSN102></ICMS></imposto></det><det nItem="2"><prod><cProd>0002</cProd><xProd>CADERNO</xProd><NCM>48202000</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>1.0000</qCom><vUnCom>15.00</vUnCom><vDesc>1.00</vDesc><indRegra>A</indRegra></prod><imposto><vItem12741>2.10</vItem12741><ICMS><ICMSSN102><Orig>0</Orig><CSOSN>102</CSOSN></ICMSSN102></ICMS></imposto></det><total><vCFeLei12741>3.60</vCFeLei12741></total><pgto><MP><cMP>01</cMP><vMP>40.00</vMP></MP></pgto><infAdic><infCpl>Obrigado pela preferencia</infCpl></infAdic></infCFe></CFe>',
'<CFeCanc><infCFe chCanc="CFe"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa></ide><emit/><dest/><total/></infCFe></CFeCanc>');
INSERT INTO atividade_economica (empresa_id, pedido, nota, data_emissao, cliente_id, situacao, total, mensagem, xml, xml_cancelado) VALUES
(1, 102, 9002, CURRENT_DATE, 4, 20, 7.50, '-',
'<CFe><infCFe versaoDadosEnt="0.07"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa></ide><emit><CNPJ>11222333000181</CNPJ><xNome>COMERCIO EXEMPLO LTDA</xNome><xFant>LOJA EXEMPLO</xFant><enderEmit><xLgr>RUA DAS FLORES</xLgr><nro>100</nro><xBairro>CENTRO</xBairro><xMun>SAO PAULO</xMun><CEP>01001000</CEP></enderEmit><IE>111111111111</IE><IM>123456</IM><cRegTribISSQN>3</cRegTribISSQN><indRatISSQN>N</indRatISSQN></emit><dest><CPF>98765432100</CPF><xNome>MARIA SOUZA</xNome></dest><det nItem="1"><prod><cProd>0003</cProd><xProd>BORRACHA</xProd><NCM>40169200</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>3.0000</qCom><vUnCom>2.50</vUnCom><indRegra>A</indRegra></prod><imposto><vItem12741>0.60</vItem12741><ICMS><ICMSSN102><Orig>0</Orig><CSOSN>102</CSOSN></ICMSSN102></ICMS></imposto></det><total><vCFeLei12741>0.60</vCFeLei12741></total><pgto><MP><cMP>01</cMP><vMP>7.50</vMP></MP></pgto><infAdic><infCpl>Obrigado pela preferencia</infCpl></infAdic></infCFe></CFe>',
'<CFeCanc><infCFe chCanc="CFe"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa></ide><emit/><dest/><total/></infCFe></CFeCanc>');
INSERT INTO atividade_economica (empresa_id, pedido, nota, data_emissao, cliente_id, situacao, total, mensagem, xml, xml_cancelado) VALUES
(1, 103, 9003, CURRENT_DATE, 5, 23, 5.00, 'Erro de validação do conteúdo.',
'<CFe><infCFe versaoDadosEnt="0.07"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa></ide><emit><CNPJ>11222333000181</CNPJ><xNome>COMERCIO EXEMPLO LTDA</xNome><xFant>LOJA EXEMPLO</xFant><enderEmit><xLgr>RUA DAS FLORES</xLgr><nro>100</nro><xBairro>CENTRO</xBairro><xMun>SAO PAULO</xMun><CEP>01001000</CEP></enderEmit><IE>111111111111</IE><IM>123456</IM><cRegTribISSQN>3</cRegTribISSQN><indRatISSQN>N</indRatISSQN></emit><dest><CNPJ>55666777000181</CNPJ><xNome>PADARIA BOM PAO</xNome></dest><det nItem="1"><prod><cProd>0005</cProd><xProd>LAPIS PRETO</xProd><NCM>96091000</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>4.0000</qCom><vUnCom>1.25</vUnCom><indRegra>A</indRegra></prod><imposto><vItem12741>0.40</vItem12741><ICMS><ICMSSN102><Orig>0</Orig><CSOSN>102</CSOSN></ICMSSN102></ICMS></imposto></det><total><vCFeLei12741>0.40</vCFeLei12741></total><pgto><MP><cMP>01</cMP><vMP>5.00</vMP></MP></pgto><infAdic><infCpl>Obrigado pela preferencia</infCpl></infAdic></infCFe></CFe>',
'<CFeCanc><infCFe chCanc="CFe"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa></ide><emit/><dest/><total/></infCFe></CFeCanc>');
INSERT INTO atividade_economica (empresa_id, pedido, nota, data_emissao, cliente_id, situacao, total, mensagem, xml, xml_cancelado) VALUES
(1, 104, 501, CURRENT_DATE, 3, 21, 15.00, '1-Emitido com sucesso + conteúdo notas.',
'<CFe><infCFe Id="CFe35261211222333000181599000012340005011234512" versaoDadosEnt="0.07"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa><cNF>123451</cNF><nserieSAT>900001234</nserieSAT><nCFe>000501</nCFe><dEmi>20261201</dEmi><hEmi>101500</hEmi><cDV>2</cDV><assinaturaQRCODE>U0FNUExFUVJDT0RFU0lHTkFUVVJF</assinaturaQRCODE></ide><emit><CNPJ>11222333000181</CNPJ><xNome>COMERCIO EXEMPLO LTDA</xNome><xFant>LOJA EXEMPLO</xFant><enderEmit><xLgr>RUA DAS FLORES</xLgr><nro>100</nro><xBairro>CENTRO</xBairro><xMun>SAO PAULO</xMun><CEP>01001000</CEP></enderEmit><IE>111111111111</IE><IM>123456</IM><cRegTribISSQN>3</cRegTribISSQN><indRatISSQN>N</indRatISSQN></emit><dest><CPF>12345678909</CPF><xNome>JOAO DA SILVA</xNome></dest><det nItem="1"><prod><cProd>0002</cProd><xProd>CADERNO</xProd><NCM>48202000</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>1.0000</qCom><vUnCom>15.00</vUnCom><vProd>15.00</vProd><vItem>15.00</vItem><indRegra>A</indRegra></prod><imposto><vItem12741>2.20</vItem12741><ICMS><ICMSSN102><Orig>0</Orig><CSOSN>102</CSOSN></ICMSSN102></ICMS></imposto></det><total><vCFe>15.00</vCFe><vCFeLei12741>2.20</vCFeLei12741></total><pgto><MP><cMP>01</cMP><vMP>15.00</vMP></MP></pgto><infAdic><infCpl>Obrigado pela preferencia</infCpl></infAdic></infCFe></CFe>',
'<CFeCanc><infCFe chCanc="CFe"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa></ide><emit/><dest/><total/></infCFe></CFeCanc>');
INSERT INTO atividade_economica (empresa_id, pedido, nota, data_emissao, cliente_id, situacao, total, mensagem, xml, xml_cancelado) VALUES
(1, 105, 502, CURRENT_DATE, 4, 21, 15.50, '2-Emitido com sucesso + conteúdo notas.',
'<CFe><infCFe Id="CFe35261211222333000181599000012340005021234523" versaoDadosEnt="0.07"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa><cNF>123452</cNF><nserieSAT>900001234</nserieSAT><nCFe>000502</nCFe><dEmi>20261201</dEmi><hEmi>103000</hEmi><cDV>3</cDV><assinaturaQRCODE>U0FNUExFUVJDT0RFU0lHTkFUVVJF</assinaturaQRCODE></ide><emit><CNPJ>11222333000181</CNPJ><xNome>COMERCIO EXEMPLO LTDA</xNome><xFant>LOJA EXEMPLO</xFant><enderEmit><xLgr>RUA DAS FLORES</xLgr><nro>100</nro><xBairro>CENTRO</xBairro><xMun>SAO PAULO</xMun><CEP>01001000</CEP></enderEmit><IE>111111111111</IE><IM>123456</IM><cRegTribISSQN>3</cRegTribISSQN><indRatISSQN>N</indRatISSQN></emit><dest><CPF>98765432100</CPF><xNome>MARIA SOUZA</xNome></dest><det nItem="1"><prod><cProd>0001</cProd><xProd>CANETA AZUL</xProd><NCM>96081000</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>1.0000</qCom><vUnCom>10.50</vUnCom><vProd>10.50</vProd><vItem>10.50</vItem><indRegra>A</indRegra></prod><imposto><vItem12741>1.05</vItem12741><ICMS><ICMSSN102><Orig>0</Orig><CSOSN>102</CSOSN></ICMSSN102></ICMS></imposto></det><det nItem="2"><prod><cProd>0003</cProd><xProd>BORRACHA</xProd><NCM>40169200</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>2.0000</qCom><vUnCom>2.50</vUnCom><vProd>5.00</vProd><vItem>5.00</vItem><indRegra>A</indRegra></prod><imposto><vItem12741>0.40</vItem12741><ICMS><ICMSSN102><Orig>0</Orig><CSOSN>102</CSOSN></ICMSSN102></ICMS></imposto></det><total><vCFe>15.50</vCFe><vCFeLei12741>1.45</vCFeLei12741></total><pgto><MP><cMP>01</cMP><vMP>20.00</vMP></MP></pgto><infAdic><infCpl>Obrigado pela preferencia</infCpl></infAdic></infCFe></CFe>',
'<CFeCanc><infCFe chCanc="CFe"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa></ide><emit/><dest/><total/></infCFe></CFeCanc>');
INSERT INTO atividade_economica (empresa_id, pedido, nota, data_emissao, cliente_id, situacao, total, mensagem, xml, xml_cancelado) VALUES
(1, 106, 500, CURRENT_DATE, 5, 22, 10.50, '3-Emitido com sucesso + conteúdo notas.',
'<CFe><infCFe Id="CFe35261211222333000181599000012340005001234501" versaoDadosEnt="0.07"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa><cNF>123450</cNF><nserieSAT>900001234</nserieSAT><nCFe>000500</nCFe><dEmi>20261201</dEmi><hEmi>094500</hEmi><cDV>1</cDV><assinaturaQRCODE>U0FNUExFUVJDT0RFU0lHTkFUVVJF</assinaturaQRCODE></ide><emit><CNPJ>11222333000181</CNPJ><xNome>COMERCIO EXEMPLO LTDA</xNome><xFant>LOJA EXEMPLO</xFant><enderEmit><xLgr>RUA DAS FLORES</xLgr><nro>100</nro><xBairro>CENTRO</xBairro><xMun>SAO PAULO</xMun><CEP>01001000</CEP></enderEmit><IE>111111111111</IE><IM>123456</IM><cRegTribISSQN>3</cRegTribISSQN><indRatISSQN>N</indRatISSQN></emit><dest><CNPJ>55666777000181</CNPJ><xNome>PADARIA BOM PAO</xNome></dest><det nItem="1"><prod><cProd>0001</cProd><xProd>CANETA AZUL</xProd><NCM>96081000</NCM><CFOP>5102</CFOP><uCom>UN</uCom><qCom>1.0000</qCom><vUnCom>10.50</vUnCom><vProd>10.50</vProd><vItem>10.50</vItem><indRegra>A</indRegra></prod><imposto><vItem12741>1.05</vItem12741><ICMS><ICMSSN102><Orig>0</Orig><CSOSN>102</CSOSN></ICMSSN102></ICMS></imposto></det><total><vCFe>10.50</vCFe><vCFeLei12741>1.05</vCFeLei12741></total><pgto><MP><cMP>01</cMP><vMP>10.50</vMP></MP></pgto><infAdic><infCpl>Obrigado pela preferencia</infCpl></infAdic></infCFe></CFe>',
'<CFeCanc><infCFe Id="CFe35261211222333000181599000012340005031234534" chCanc="CFe35261211222333000181599000012340005001234501"><ide><CNPJ>99888777000166</CNPJ><signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa><cNF>123453</cNF><nserieSAT>900001234</nserieSAT><nCFe>000503</nCFe><dEmi>20261201</dEmi><hEmi>110000</hEmi><cDV>4</cDV><assinaturaQRCODE>U0FNUExFUVJDT0RFU0lHTkFUVVJF</assinaturaQRCODE></ide><emit/><dest/><total/></infCFe></CFeCanc>');

-- What EnviarCupom and estorno read: cash movement (105 is cash with its mirror row, the others
-- have a title), order, items, stock, titles, current account and service order. 106 is already reversed.
INSERT INTO caixa_movimento (empresa_id, uso, pedido, tipo, caixa_id, titulo, nrocomum, parcela, valor, modelo_nota, cupom) VALUES
(1, 14, 101, 2, 1, 101, 1101, 1, 35.00, 0, 0),
(1, 14, 102, 2, 1, 102, 1102, 1, 7.50, 0, 0),
(1, 14, 103, 2, 1, 103, 1103, 1, 5.00, 0, 0),
(1, 14, 104, 2, 1, 104, 1104, 1, 15.00, 22, 501),
(1, 14, 105, 1, 0, 105, 1105, 1, 15.50, 22, 502),
(1, 14, 106, 2, -1, 106, 1106, 1, 10.50, 22, 500);

INSERT INTO pedido (empresa_id, uso, pedido, venda_dia, atualizou_estoque, n_os, situacao, caixa, emissao, entrega, lancamento, hora) VALUES
(1, 14, 101, 0, true, 101, true, true, '2026-12-01', '2026-12-01', '2026-12-01', '09:00'),
(1, 14, 102, 0, true, 102, true, true, '2026-12-01', '2026-12-01', '2026-12-01', '09:10'),
(1, 14, 103, 0, true, 103, true, true, '2026-12-01', '2026-12-01', '2026-12-01', '09:20'),
(1, 14, 104, 0, true, 104, true, true, '2026-12-01', '2026-12-01', '2026-12-01', '10:15'),
(1, 14, 105, 0, true, 105, true, true, '2026-12-01', '2026-12-01', '2026-12-01', '10:30'),
(1, 14, 106, 0, false, 106, false, false, '2026-12-01', '2026-12-01', '2026-12-01', '09:45');

INSERT INTO pedido_item (empresa_id, uso, pedido, codigo, quantidade, atualizou_estoque, status) VALUES
(1, 14, 101, '0001', 2, true, true),
(1, 14, 101, '0002', 1, true, true),
(1, 14, 102, '0003', 3, true, true),
(1, 14, 103, '0005', 4, true, true),
(1, 14, 104, '0002', 1, true, true),
(1, 14, 105, '0001', 1, true, true),
(1, 14, 105, '0003', 2, true, true),
(1, 14, 106, '0001', 1, false, true);

INSERT INTO estoque (empresa_id, codigo, quantidade) VALUES
(1, '0001', 100), (1, '0002', 50), (1, '0003', 80), (1, '0005', 200);

INSERT INTO titulos (empresa_id, titulo, nrocomum, valor, saldo, situacao) VALUES
(1, 101, 1101, 35.00, 35.00, true),
(1, 102, 1102, 7.50, 7.50, true),
(1, 103, 1103, 5.00, 5.00, true),
(1, 104, 1104, 15.00, 15.00, true),
(1, 106, 1106, 10.50, 10.50, false);

INSERT INTO corrente (empresa_id, nrocomum, pedido, tipo, contra, status) VALUES
(1, 1101, 101, 2, false, true),
(1, 1102, 102, 2, false, true),
(1, 1103, 103, 2, false, true),
(1, 1104, 104, 2, false, true),
(1, 1105, 105, 1, false, true),
(1, 1106, 106, 2, false, false);

INSERT INTO ordem_servico (empresa_id, n_os, situacao) VALUES
(1, 101, 1), (1, 102, 1), (1, 103, 1), (1, 104, 1), (1, 105, 1), (1, 106, 5);
