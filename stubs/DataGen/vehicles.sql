-- Vehicle data of the demo database and of the replacement update server (stubs/Servers).
-- Schema = the tables and columns QUALARA.Mobile.App.Data queries (and 003's model of them).
-- Database version 2401 of data release 2024.1. DataGen turns this text into a .sqlite file:
--   dotnet run --project stubs/DataGen -- sqlite OUT.sqlite stubs/DataGen/vehicles.sql
-- update.sql, applied on top, makes the newer version 2402 the replacement update server offers.
-- Localised columns not filled below take the English text (UPDATEs at the end).

CREATE TABLE version_history (id INTEGER PRIMARY KEY, label TEXT NOT NULL);
CREATE TABLE vehicle_types (
    id INTEGER PRIMARY KEY, type TEXT, type_ara TEXT, type_cze TEXT, type_dan TEXT, type_enu TEXT, type_esp TEXT, type_fin TEXT, type_fra TEXT, type_ger TEXT, type_heb TEXT, type_hrv TEXT, type_hun TEXT, type_ita TEXT, type_nld TEXT, type_nor TEXT, type_pol TEXT, type_por TEXT, type_rus TEXT, type_slv TEXT, type_swe TEXT, type_ukr TEXT);
CREATE TABLE makes (id INTEGER PRIMARY KEY, make TEXT, code TEXT, logo TEXT);
CREATE TABLE models (id INTEGER PRIMARY KEY, make_idp INTEGER, model TEXT);
CREATE TABLE model_info (id INTEGER PRIMARY KEY, model_idp INTEGER, info TEXT);
CREATE TABLE extra_model_info (id INTEGER PRIMARY KEY, model_info_idp INTEGER, info TEXT);
CREATE TABLE body_styles (
    id INTEGER PRIMARY KEY, style TEXT, style_ara TEXT, style_cze TEXT, style_dan TEXT, style_enu TEXT, style_esp TEXT, style_fin TEXT, style_fra TEXT, style_ger TEXT, style_heb TEXT, style_hrv TEXT, style_hun TEXT, style_ita TEXT, style_nld TEXT, style_nor TEXT, style_pol TEXT, style_por TEXT, style_rus TEXT, style_slv TEXT, style_swe TEXT, style_ukr TEXT);
CREATE TABLE body_style (id INTEGER PRIMARY KEY, extra_model_info_idp INTEGER, body_style_id INTEGER);
CREATE TABLE style_info_types (
    id INTEGER PRIMARY KEY, info TEXT, info_ara TEXT, info_cze TEXT, info_dan TEXT, info_enu TEXT, info_esp TEXT, info_fin TEXT, info_fra TEXT, info_ger TEXT, info_heb TEXT, info_hrv TEXT, info_hun TEXT, info_ita TEXT, info_nld TEXT, info_nor TEXT, info_pol TEXT, info_por TEXT, info_rus TEXT, info_slv TEXT, info_swe TEXT, info_ukr TEXT);
CREATE TABLE body_style_info (id INTEGER PRIMARY KEY, body_style_idp INTEGER, info TEXT);
CREATE TABLE roof_info_types (
    id INTEGER PRIMARY KEY, info TEXT, info_ara TEXT, info_cze TEXT, info_dan TEXT, info_enu TEXT, info_esp TEXT, info_fin TEXT, info_fra TEXT, info_ger TEXT, info_heb TEXT, info_hrv TEXT, info_hun TEXT, info_ita TEXT, info_nld TEXT, info_nor TEXT, info_pol TEXT, info_por TEXT, info_rus TEXT, info_slv TEXT, info_swe TEXT, info_ukr TEXT);
CREATE TABLE fuel_types (
    id INTEGER PRIMARY KEY, type TEXT, type_ara TEXT, type_cze TEXT, type_dan TEXT, type_enu TEXT, type_esp TEXT, type_fin TEXT, type_fra TEXT, type_ger TEXT, type_heb TEXT, type_hrv TEXT, type_hun TEXT, type_ita TEXT, type_nld TEXT, type_nor TEXT, type_pol TEXT, type_por TEXT, type_rus TEXT, type_slv TEXT, type_swe TEXT, type_ukr TEXT);
CREATE TABLE years (id INTEGER PRIMARY KEY, year TEXT);
CREATE TABLE months (id INTEGER PRIMARY KEY, month TEXT, month_nr INTEGER);
CREATE TABLE graphics (id INTEGER PRIMARY KEY, vehicle_file_nr TEXT, components TEXT, upd_version TEXT, upd_package TEXT, release TEXT);
CREATE TABLE vehicles (
    id INTEGER PRIMARY KEY, graphic_id INTEGER, region_id INTEGER, make_id INTEGER, model_id INTEGER,
    model_info_id INTEGER, extra_model_info_id INTEGER, body_style_id INTEGER, body_style_info_id INTEGER,
    month_start_id INTEGER, year_start_id INTEGER, month_end_id INTEGER, year_end_id INTEGER,
    rec_id INTEGER, vehicle_type INTEGER, roof_info_type_id INTEGER, display_make_id INTEGER DEFAULT 0,
    fuel_type_id INTEGER);
CREATE TABLE cross_link (id INTEGER PRIMARY KEY, rec_id INTEGER, dat_nr TEXT);
CREATE TABLE qr_codes (id INTEGER PRIMARY KEY, rec_id INTEGER, qr_code TEXT);
CREATE TABLE trans_text_std (
    id INTEGER PRIMARY KEY, str_id INTEGER, search_order INTEGER, std_text_ara TEXT, std_text_cze TEXT, std_text_dan TEXT, std_text_enu TEXT, std_text_esp TEXT, std_text_fin TEXT, std_text_fra TEXT, std_text_ger TEXT, std_text_heb TEXT, std_text_hrv TEXT, std_text_hun TEXT, std_text_ita TEXT, std_text_nld TEXT, std_text_nor TEXT, std_text_pol TEXT, std_text_por TEXT, std_text_rus TEXT, std_text_slv TEXT, std_text_swe TEXT, std_text_ukr TEXT);
CREATE TABLE trans_text_att (
    id INTEGER PRIMARY KEY, str_id INTEGER, search_order INTEGER, att_text_ara TEXT, att_text_cze TEXT, att_text_dan TEXT, att_text_enu TEXT, att_text_esp TEXT, att_text_fin TEXT, att_text_fra TEXT, att_text_ger TEXT, att_text_heb TEXT, att_text_hrv TEXT, att_text_hun TEXT, att_text_ita TEXT, att_text_nld TEXT, att_text_nor TEXT, att_text_pol TEXT, att_text_por TEXT, att_text_rus TEXT, att_text_slv TEXT, att_text_swe TEXT, att_text_ukr TEXT);

INSERT INTO version_history (id, label) VALUES (1, '2401');

-- 013 VehicleType: 1 car, 2 truck, 3 bus.
INSERT INTO vehicle_types (id, type, type_enu, type_ger) VALUES
    (1, 'Car', 'Car', 'PKW'), (2, 'Truck', 'Truck', 'LKW'), (3, 'Bus', 'Bus', 'Bus');
INSERT INTO makes (id, make, code, logo) VALUES
    (1, 'Volkswagen', 'VW', NULL), (2, 'Mercedes-Benz', 'MB', NULL), (3, 'Toyota', 'TOY', NULL);
INSERT INTO models (id, make_idp, model) VALUES
    (1, 1, 'Golf'), (2, 1, 'ID.3'), (3, 2, 'Actros'), (4, 2, 'Citaro'), (5, 3, 'Prius'), (6, 3, 'Yaris');
INSERT INTO model_info (id, model_idp, info) VALUES
    (1, 1, 'VIII'), (2, 2, '?'), (3, 3, 'MP5'), (4, 4, 'C2'), (5, 5, 'IV'), (6, 6, 'XP21');
INSERT INTO extra_model_info (id, model_info_idp, info) VALUES
    (1, 1, 'Petrol'), (2, 1, 'Diesel'), (3, 2, 'Electric'), (4, 3, 'Diesel'), (5, 4, 'Hybrid'),
    (6, 5, 'Hybrid'), (7, 6, 'Hybrid');
INSERT INTO body_styles (id, style, style_enu, style_ger) VALUES
    (1, 'Hatchback', 'Hatchback', 'Schraegheck'), (2, 'Estate', 'Estate', 'Kombi'),
    (3, 'Tractor unit', 'Tractor unit', 'Sattelzugmaschine'), (4, 'City bus', 'City bus', 'Stadtbus');
INSERT INTO body_style (id, extra_model_info_idp, body_style_id) VALUES
    (1, 1, 1), (2, 2, 2), (3, 3, 1), (4, 4, 3), (5, 5, 4), (6, 6, 1), (7, 7, 1);
INSERT INTO style_info_types (id, info, info_enu, info_ger) VALUES
    (1, '5D', '5-door', '5-tuerig'), (2, '2D', '2-door', '2-tuerig'), (3, '3A', '3 axles', '3 Achsen');
INSERT INTO body_style_info (id, body_style_idp, info) VALUES
    (1, 1, '5D'), (2, 2, '5D'), (3, 3, '5D'), (4, 4, '2D'), (5, 5, '3A'), (6, 6, '5D'), (7, 7, '5D');
INSERT INTO roof_info_types (id, info, info_enu, info_ger) VALUES
    (1, 'Fixed roof', 'Fixed roof', 'Festes Dach'), (2, 'Sunroof', 'Sunroof', 'Schiebedach');
INSERT INTO fuel_types (id, type, type_enu, type_ger) VALUES
    (1, 'B', 'Petrol', 'Benzin'), (2, 'D', 'Diesel', 'Diesel'), (3, 'E', 'Electric', 'Elektro'),
    (4, 'H', 'Hybrid', 'Hybrid');
INSERT INTO years (id, year) VALUES
    (1, '2017'), (2, '2018'), (3, '2019'), (4, '2020'), (5, '2021'), (6, '2022'), (7, '2023'), (8, '2024');
INSERT INTO months (id, month, month_nr) VALUES
    (1, 'January', 1), (2, 'February', 2), (3, 'March', 3), (4, 'April', 4), (5, 'May', 5), (6, 'June', 6),
    (7, 'July', 7), (8, 'August', 8), (9, 'September', 9), (10, 'October', 10), (11, 'November', 11),
    (12, 'December', 12);

-- One rescue sheet (vehicle file, written as {vehicle_file_nr}.mpf) per vehicle.
INSERT INTO graphics (id, vehicle_file_nr, components, upd_version, upd_package, release) VALUES
    (1, '100001', 'AB,BT,FT', '1', '2401', '2024.1'),
    (2, '100002', 'AB,BT,FT', '1', '2401', '2024.1'),
    (3, '100003', 'AB,HV,BT', '1', '2401', '2024.1'),
    (4, '200001', 'BT,FT,CP', '1', '2401', '2024.1'),
    (5, '200002', 'HV,BT,CP', '1', '2401', '2024.1'),
    (6, '300001', 'AB,HV,BT,FT', '1', '2401', '2024.1');

-- region_id 2 = 013 DBRegion.DB_REGION_EU.
INSERT INTO vehicles (id, graphic_id, region_id, make_id, model_id, model_info_id, extra_model_info_id,
    body_style_id, body_style_info_id, month_start_id, year_start_id, month_end_id, year_end_id, rec_id,
    vehicle_type, roof_info_type_id, display_make_id, fuel_type_id) VALUES
    (1, 1, 2, 1, 1, 1, 1, 1, 1, 11, 3, 12, 8, 1001, 1, 1, 0, 1),
    (2, 2, 2, 1, 1, 1, 2, 2, 2, 3, 4, 12, 8, 1002, 1, 2, 0, 2),
    (3, 3, 2, 1, 2, 2, 3, 3, 3, 9, 4, 12, 8, 1003, 1, 1, 0, 3),
    (4, 4, 2, 2, 3, 3, 4, 4, 4, 6, 2, 12, 8, 2001, 2, NULL, 0, 2),
    (5, 5, 2, 2, 4, 4, 5, 5, 5, 1, 1, 12, 7, 2002, 3, NULL, 0, 4),
    (6, 6, 2, 3, 5, 5, 6, 6, 6, 2, 1, 12, 6, 3001, 1, 1, 0, 4);
-- The same vehicles in the app's other regions (013 DBRegion 1 USA, 3 PACIFIC, 4 RSA, 5 UK), so the demo
-- has vehicles whichever region the device's culture picks; rec_id = region * 10000 + the EU rec_id.
INSERT INTO vehicles (id, graphic_id, region_id, make_id, model_id, model_info_id, extra_model_info_id,
    body_style_id, body_style_info_id, month_start_id, year_start_id, month_end_id, year_end_id, rec_id,
    vehicle_type, roof_info_type_id, display_make_id, fuel_type_id)
    SELECT v.id + 10 * r.id, v.graphic_id, r.id, v.make_id, v.model_id, v.model_info_id, v.extra_model_info_id,
    v.body_style_id, v.body_style_info_id, v.month_start_id, v.year_start_id, v.month_end_id, v.year_end_id,
    v.rec_id + 10000 * r.id, v.vehicle_type, v.roof_info_type_id, v.display_make_id, v.fuel_type_id
    FROM vehicles v, (SELECT 1 AS id UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5) r WHERE v.region_id = 2;

-- OEM numbers (OEM-ID search, the app's form 12-345-6789) and rescue-sheet QR labels.
INSERT INTO cross_link (id, rec_id, dat_nr) VALUES
    (1, 1001, '55-123-0001'), (2, 1002, '55-123-0002'), (3, 1003, '55-124-0001'), (4, 2001, '96-300-0001');
INSERT INTO qr_codes (id, rec_id, qr_code) VALUES
    (1, 1001, 'VW_GOLF8_5D'), (2, 1003, 'VW_ID3'), (3, 2002, 'MB_CITARO_C2');
-- Their copies for the vehicles of the other regions, made as the vehicle copies are.
INSERT INTO cross_link (id, rec_id, dat_nr)
    SELECT c.id + 10 * r.id, c.rec_id + 10000 * r.id, c.dat_nr
    FROM cross_link c, (SELECT 1 AS id UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5) r WHERE c.rec_id < 10000;
INSERT INTO qr_codes (id, rec_id, qr_code)
    SELECT q.id + 10 * r.id, q.rec_id + 10000 * r.id, q.qr_code
    FROM qr_codes q, (SELECT 1 AS id UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5) r WHERE q.rec_id < 10000;

-- Texts of the rescue sheets' legends.
INSERT INTO trans_text_std (id, str_id, search_order, std_text_enu, std_text_ger) VALUES
    (1, 1, 1, 'Airbag', 'Airbag'), (2, 2, 2, '12V battery', '12V-Batterie'), (3, 3, 3, 'Fuel tank', 'Kraftstofftank'),
    (4, 4, 4, 'High-voltage component', 'Hochvolt-Komponente');
INSERT INTO trans_text_att (id, str_id, search_order, att_text_enu, att_text_ger) VALUES
    (1, 1, 1, 'Disconnect the 12V battery', '12V-Batterie abklemmen'),
    (2, 2, 2, 'Do not cut in marked areas', 'Nicht in markierten Bereichen schneiden');

UPDATE vehicle_types SET type_ara = COALESCE(type_ara, type_enu), type_cze = COALESCE(type_cze, type_enu), type_dan = COALESCE(type_dan, type_enu), type_enu = COALESCE(type_enu, type_enu), type_esp = COALESCE(type_esp, type_enu), type_fin = COALESCE(type_fin, type_enu), type_fra = COALESCE(type_fra, type_enu), type_ger = COALESCE(type_ger, type_enu), type_heb = COALESCE(type_heb, type_enu), type_hrv = COALESCE(type_hrv, type_enu), type_hun = COALESCE(type_hun, type_enu), type_ita = COALESCE(type_ita, type_enu), type_nld = COALESCE(type_nld, type_enu), type_nor = COALESCE(type_nor, type_enu), type_pol = COALESCE(type_pol, type_enu), type_por = COALESCE(type_por, type_enu), type_rus = COALESCE(type_rus, type_enu), type_slv = COALESCE(type_slv, type_enu), type_swe = COALESCE(type_swe, type_enu), type_ukr = COALESCE(type_ukr, type_enu);
UPDATE body_styles SET style_ara = COALESCE(style_ara, style_enu), style_cze = COALESCE(style_cze, style_enu), style_dan = COALESCE(style_dan, style_enu), style_enu = COALESCE(style_enu, style_enu), style_esp = COALESCE(style_esp, style_enu), style_fin = COALESCE(style_fin, style_enu), style_fra = COALESCE(style_fra, style_enu), style_ger = COALESCE(style_ger, style_enu), style_heb = COALESCE(style_heb, style_enu), style_hrv = COALESCE(style_hrv, style_enu), style_hun = COALESCE(style_hun, style_enu), style_ita = COALESCE(style_ita, style_enu), style_nld = COALESCE(style_nld, style_enu), style_nor = COALESCE(style_nor, style_enu), style_pol = COALESCE(style_pol, style_enu), style_por = COALESCE(style_por, style_enu), style_rus = COALESCE(style_rus, style_enu), style_slv = COALESCE(style_slv, style_enu), style_swe = COALESCE(style_swe, style_enu), style_ukr = COALESCE(style_ukr, style_enu);
UPDATE style_info_types SET info_ara = COALESCE(info_ara, info_enu), info_cze = COALESCE(info_cze, info_enu), info_dan = COALESCE(info_dan, info_enu), info_enu = COALESCE(info_enu, info_enu), info_esp = COALESCE(info_esp, info_enu), info_fin = COALESCE(info_fin, info_enu), info_fra = COALESCE(info_fra, info_enu), info_ger = COALESCE(info_ger, info_enu), info_heb = COALESCE(info_heb, info_enu), info_hrv = COALESCE(info_hrv, info_enu), info_hun = COALESCE(info_hun, info_enu), info_ita = COALESCE(info_ita, info_enu), info_nld = COALESCE(info_nld, info_enu), info_nor = COALESCE(info_nor, info_enu), info_pol = COALESCE(info_pol, info_enu), info_por = COALESCE(info_por, info_enu), info_rus = COALESCE(info_rus, info_enu), info_slv = COALESCE(info_slv, info_enu), info_swe = COALESCE(info_swe, info_enu), info_ukr = COALESCE(info_ukr, info_enu);
UPDATE roof_info_types SET info_ara = COALESCE(info_ara, info_enu), info_cze = COALESCE(info_cze, info_enu), info_dan = COALESCE(info_dan, info_enu), info_enu = COALESCE(info_enu, info_enu), info_esp = COALESCE(info_esp, info_enu), info_fin = COALESCE(info_fin, info_enu), info_fra = COALESCE(info_fra, info_enu), info_ger = COALESCE(info_ger, info_enu), info_heb = COALESCE(info_heb, info_enu), info_hrv = COALESCE(info_hrv, info_enu), info_hun = COALESCE(info_hun, info_enu), info_ita = COALESCE(info_ita, info_enu), info_nld = COALESCE(info_nld, info_enu), info_nor = COALESCE(info_nor, info_enu), info_pol = COALESCE(info_pol, info_enu), info_por = COALESCE(info_por, info_enu), info_rus = COALESCE(info_rus, info_enu), info_slv = COALESCE(info_slv, info_enu), info_swe = COALESCE(info_swe, info_enu), info_ukr = COALESCE(info_ukr, info_enu);
UPDATE fuel_types SET type_ara = COALESCE(type_ara, type_enu), type_cze = COALESCE(type_cze, type_enu), type_dan = COALESCE(type_dan, type_enu), type_enu = COALESCE(type_enu, type_enu), type_esp = COALESCE(type_esp, type_enu), type_fin = COALESCE(type_fin, type_enu), type_fra = COALESCE(type_fra, type_enu), type_ger = COALESCE(type_ger, type_enu), type_heb = COALESCE(type_heb, type_enu), type_hrv = COALESCE(type_hrv, type_enu), type_hun = COALESCE(type_hun, type_enu), type_ita = COALESCE(type_ita, type_enu), type_nld = COALESCE(type_nld, type_enu), type_nor = COALESCE(type_nor, type_enu), type_pol = COALESCE(type_pol, type_enu), type_por = COALESCE(type_por, type_enu), type_rus = COALESCE(type_rus, type_enu), type_slv = COALESCE(type_slv, type_enu), type_swe = COALESCE(type_swe, type_enu), type_ukr = COALESCE(type_ukr, type_enu);
UPDATE trans_text_std SET std_text_ara = COALESCE(std_text_ara, std_text_enu), std_text_cze = COALESCE(std_text_cze, std_text_enu), std_text_dan = COALESCE(std_text_dan, std_text_enu), std_text_enu = COALESCE(std_text_enu, std_text_enu), std_text_esp = COALESCE(std_text_esp, std_text_enu), std_text_fin = COALESCE(std_text_fin, std_text_enu), std_text_fra = COALESCE(std_text_fra, std_text_enu), std_text_ger = COALESCE(std_text_ger, std_text_enu), std_text_heb = COALESCE(std_text_heb, std_text_enu), std_text_hrv = COALESCE(std_text_hrv, std_text_enu), std_text_hun = COALESCE(std_text_hun, std_text_enu), std_text_ita = COALESCE(std_text_ita, std_text_enu), std_text_nld = COALESCE(std_text_nld, std_text_enu), std_text_nor = COALESCE(std_text_nor, std_text_enu), std_text_pol = COALESCE(std_text_pol, std_text_enu), std_text_por = COALESCE(std_text_por, std_text_enu), std_text_rus = COALESCE(std_text_rus, std_text_enu), std_text_slv = COALESCE(std_text_slv, std_text_enu), std_text_swe = COALESCE(std_text_swe, std_text_enu), std_text_ukr = COALESCE(std_text_ukr, std_text_enu);
UPDATE trans_text_att SET att_text_ara = COALESCE(att_text_ara, att_text_enu), att_text_cze = COALESCE(att_text_cze, att_text_enu), att_text_dan = COALESCE(att_text_dan, att_text_enu), att_text_enu = COALESCE(att_text_enu, att_text_enu), att_text_esp = COALESCE(att_text_esp, att_text_enu), att_text_fin = COALESCE(att_text_fin, att_text_enu), att_text_fra = COALESCE(att_text_fra, att_text_enu), att_text_ger = COALESCE(att_text_ger, att_text_enu), att_text_heb = COALESCE(att_text_heb, att_text_enu), att_text_hrv = COALESCE(att_text_hrv, att_text_enu), att_text_hun = COALESCE(att_text_hun, att_text_enu), att_text_ita = COALESCE(att_text_ita, att_text_enu), att_text_nld = COALESCE(att_text_nld, att_text_enu), att_text_nor = COALESCE(att_text_nor, att_text_enu), att_text_pol = COALESCE(att_text_pol, att_text_enu), att_text_por = COALESCE(att_text_por, att_text_enu), att_text_rus = COALESCE(att_text_rus, att_text_enu), att_text_slv = COALESCE(att_text_slv, att_text_enu), att_text_swe = COALESCE(att_text_swe, att_text_enu), att_text_ukr = COALESCE(att_text_ukr, att_text_enu);
